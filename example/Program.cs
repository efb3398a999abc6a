/*
 * Runs the game from the console: builds a GameScene and prints its state, then reads standard
 * input until it ends, running each line as one command and printing the state after it. A line
 * that matches no command prints the command list, and a bad number, index or file prints the
 * exception's message; neither prints the state.
 */
using System;
using System.IO;
using Unity.Networking.Editor;

/// <summary>
/// The start: builds the scene, then reads one command a line from standard input and prints the state after each.
/// </summary>
public static class Program
{
    const string Commands = @"commands:
  host           create a relay and start the host
  join CODE      join the relay by its code and start the client
  wait SECONDS   play frames for that long
  tile I J       click the tile now at cell (I, J)
  option K       click image-math option K
  totem N        player N walks into the totem
  csproj FILE    print what the editor's project hook returns for FILE";

    public static void Main()
    {
        GameScene scene = new GameScene();
        Console.WriteLine(scene.State());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Empty entries are removed, so runs of spaces still give one word per argument, and
            // an empty line gives no words.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                if (!Run(scene, words))
                {
                    Console.WriteLine(Commands);
                    continue;
                }
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is IOException)
            {
                Console.WriteLine(e.Message);
                continue;
            }
            Console.WriteLine(scene.State());
        }
    }

    static bool Run(GameScene scene, string[] words)
    {
        // The key joins the command word with its argument count, so "tile 1 0" becomes "tile 2";
        // a wrong number of arguments, or no words at all (key ""), reaches default and Run
        // returns false.
        switch (words.Length > 0 ? words[0] + " " + (words.Length - 1) : "")
        {
            case "host 0":
                // CreateRelay is async void and not awaited; the state printed next shows what it
                // had done by the time it returned.
                scene.relay.CreateRelay();
                return true;
            case "join 1":
                scene.relay.JoinRelay(words[1]);
                return true;
            case "wait 1":
                scene.Wait(float.Parse(words[1]));
                return true;
            case "tile 2":
                scene.ClickTile(int.Parse(words[1]), int.Parse(words[2]));
                return true;
            case "option 1":
                scene.ClickOption(int.Parse(words[1]));
                return true;
            case "totem 1":
                scene.EnterTotem(int.Parse(words[1]));
                return true;
            case "csproj 1":
                // A missing file throws an IOException, caught in Main; otherwise the hook's
                // return value is printed.
                Console.WriteLine(RoslynAnalyzerFix.OnGeneratedCSProject(words[1], File.ReadAllText(words[1])));
                return true;
            default:
                return false;
        }
    }
}
