/*
 * Builds the game's scene in code and then drives it. The constructor makes each GameObject, adds
 * its components and fills their serialized fields by name through Engine.SetField. This joins the
 * timer to the relay and its text, the result controller to both canvases and the timer, and the
 * puzzles controller to both puzzles and the players. It then plays one frame before any caller
 * acts. Wait plays fixed 0.02-second frames, ClickTile, ClickOption and EnterTotem do what a
 * player does, and State turns what is visible into text for Program and the tests.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code what the game's scene and art would hold (the objects, their serialized fields and
/// blank sprites), then plays it as the engine would and does what a player does.
/// </summary>
public class GameScene
{
    /// <summary>
    /// Length of every frame Wait plays, in seconds: 50 frames make one second.
    /// </summary>
    public const float Step = 0.02f;
    /// <summary>
    /// Put into the timer's time field; tests wait one second past it to see the countdown end.
    /// </summary>
    public const float TimerSeconds = 120;

    public readonly TestRelay relay;
    public readonly TimerController timer;
    public readonly TextMeshProUGUI timerText;
    public readonly GameObject canvasWin;
    public readonly GameObject canvasLose;
    public readonly SlidingPuzzle slidingPuzzle;
    public readonly ImageMathManager imageMath;
    public readonly PlayerController[] players;
    /// <summary>
    /// Per player, two marks that start hidden: index 0 for the sliding puzzle, index 1 for image
    /// math. The same arrays go into each player's puzzlesCompletes field, so State and the tests
    /// see whatever the game activates there.
    /// </summary>
    public readonly GameObject[][] marks;
    public readonly TotemController totem;

    public GameScene()
    {
        // Clears the static scene list and coroutines, so a new GameScene, as each test's SetUp
        // makes, holds none of the objects or running coroutines of an earlier one.
        Engine.NewScene();
        relay = new GameObject("Relay").AddComponent<TestRelay>();
        // The timer text starts hidden; the tests expect it shown once the relay starts and hidden
        // again after a win.
        timerText = Hidden("Timer Text").AddComponent<TextMeshProUGUI>();
        timer = new GameObject("Timer").AddComponent<TimerController>();
        // Each name must match a field of the component; for an unknown name GetField returns
        // null, and the call then throws NullReferenceException.
        Engine.SetField(timer, "testRelay", relay);
        Engine.SetField(timer, "time", TimerSeconds);
        Engine.SetField(timer, "timerText", timerText);

        canvasWin = Hidden("Canvas Win");
        canvasLose = Hidden("Canvas Lose");
        ResultController result = new GameObject("Result").AddComponent<ResultController>();
        Engine.SetField(result, "canvasWin", canvasWin);
        Engine.SetField(result, "canvasLose", canvasLose);
        Engine.SetField(result, "timerController", timer);

        GameObject box = new GameObject("Box");
        box.AddComponent<Image>();
        box.AddComponent<Button>();
        slidingPuzzle = new GameObject("Sliding Puzzle").AddComponent<SlidingPuzzle>();
        // The box is the tile prefab: a GameObject with Image, Button and NumberBox, of which
        // SlidingPuzzle gets the NumberBox; Instantiate copies the whole GameObject from it.
        slidingPuzzle.boxPrefab = box.AddComponent<NumberBox>();
        slidingPuzzle.sprites = Sprites(4);

        imageMath = new GameObject("Image Math").AddComponent<ImageMathManager>();
        imageMath.sprites = Sprites(3);
        // Three hidden lines and three option buttons; the tests expect the puzzle to finish once
        // every line has been shown, whatever the order of the clicks.
        imageMath.lines = Enumerable.Range(0, 3).Select(k => Hidden($"Line {k}")).ToArray();
        imageMath.OptionButtons = Enumerable.Range(0, 3).Select(k => new GameObject($"Option {k}").AddComponent<Button>()).ToArray();

        players = new PlayerController[2];
        marks = new GameObject[2][];
        for (int p = 0; p < players.Length; p++)
        {
            // The Player tag and the Collider let EnterTotem hand the totem a collider it treats
            // as a player's; the tests expect an untagged collider to change nothing.
            GameObject player = new GameObject($"Player {p}") { tag = "Player" };
            player.AddComponent<Collider>();
            players[p] = player.AddComponent<PlayerController>();
            marks[p] = new[] { Hidden($"Player {p} Sliding Done"), Hidden($"Player {p} Image Math Done") };
            Engine.SetField(players[p], "puzzlesCompletes", marks[p]);
        }

        PuzzlesController puzzles = new GameObject("Puzzles").AddComponent<PuzzlesController>();
        Engine.SetField(puzzles, "slidingPuzzle", slidingPuzzle);
        Engine.SetField(puzzles, "imageMathManager", imageMath);
        // The tests expect a finished puzzle to activate that puzzle's mark on every player in
        // this array.
        Engine.SetField(puzzles, "allPlayers", players);

        totem = new GameObject("Totem").AddComponent<TotemController>();
        // Gives the totem a collider of its own, which a test sends it to check that a collider
        // without the Player tag is ignored.
        totem.gameObject.AddComponent<Collider>();

        // The first frame, in which every Start runs.
        Wait(Step);
    }

    public void Wait(float seconds)
    {
        // Rounds to a whole number of frames: Wait(2.5f) plays 125, Wait(1) plays 50, and zero or
        // a negative time plays none.
        for (int frame = (int)Math.Round(seconds / Step); frame > 0; frame--)
        {
            Engine.Frame(Step);
        }
    }

    public void ClickTile(int i, int j)
    {
        // Clicks whatever tile is in cell (i, j) now, found through the boxes array; indices
        // outside the array throw IndexOutOfRangeException, which Program catches and prints.
        slidingPuzzle.boxes[i, j].GetComponent<Button>().onClick.Invoke();
    }

    public void ClickOption(int k)
    {
        // Invokes the button's onClick directly, with no frame in between; k outside 0 to 2 throws
        // IndexOutOfRangeException.
        imageMath.OptionButtons[k].onClick.Invoke();
    }

    public void EnterTotem(int player)
    {
        // Does what the physics would: calls OnTriggerEnter on each MonoBehaviour of the totem
        // with the player's collider; player must be 0 or 1.
        totem.SendMessage("OnTriggerEnter", players[player].GetComponent<Collider>());
    }

    public string State()
    {
        // Reads the 2 by 2 grid row by row, with "_" for the empty cell: "1 2 | 3 _" is row 0 then
        // row 1, with the empty cell at (1, 1).
        string grid = string.Join(" | ", Enumerable.Range(0, 2).Select(i => string.Join(" ", Enumerable.Range(0, 2).Select(j => slidingPuzzle.boxes[i, j].IsEmpty() ? "_" : slidingPuzzle.boxes[i, j].index.ToString()))));
        string lines = string.Join(" ", imageMath.lines.Select((line, k) => $"{k}:{Shown(line)}"));
        // The timer line shows the text even while its object is hidden, followed by shown or
        // hidden.
        string state = $"timer: \"{timerText.text}\" {Shown(timerText.gameObject)}\ngrid: {grid}\nlines: {lines}\n";
        for (int p = 0; p < players.Length; p++)
        {
            state += $"player {p}: sliding puzzle {Done(marks[p][0])}, image math {Done(marks[p][1])}\n";
        }
        return state + $"win: {Shown(canvasWin)}, lose: {Shown(canvasLose)}";
    }

    static string Shown(GameObject gameObject)
    {
        return gameObject.activeSelf ? "shown" : "hidden";
    }

    static string Done(GameObject mark)
    {
        return mark.activeSelf ? "done" : "not done";
    }

    static GameObject Hidden(string name)
    {
        // Engine.Frame skips inactive objects, so behaviours on a hidden object get no Start or
        // Update until it is shown.
        GameObject gameObject = new GameObject(name);
        gameObject.SetActive(false);
        return gameObject;
    }

    static Sprite[] Sprites(int count)
    {
        // Sprites that carry only a name, as nothing is drawn.
        return Enumerable.Range(0, count).Select(k => new Sprite { name = $"Blank {k}" }).ToArray();
    }
}
