/*
 * Tests both puzzles on a fresh GameScene per test: SetUp counts each OnFinished call, clicks go
 * through the buttons' onClick, and the checks read the boxes grid, the lines and each player's
 * marks.
 */
using System.Linq;
using NUnit.Framework;
using UnityEngine;

// The two puzzles, each joined to the players by PuzzlesController as the scene joins them.
class PuzzlesTests
{
    // The cells in turn round the grid: moving the empty square on round them reaches every
    // arrangement that can be solved, the solved one among them, within twelve moves.
    static readonly int[,] Ring = { { 0, 0 }, { 0, 1 }, { 1, 1 }, { 1, 0 } };

    GameScene scene;
    int slidingFinished;
    int imageMathFinished;

    [SetUp]
    public void SetUp()
    {
        scene = new GameScene();
        slidingFinished = 0;
        imageMathFinished = 0;
        // A count rather than a flag lets a test see a puzzle that finishes twice.
        scene.slidingPuzzle.OnFinished += () => { slidingFinished++; };
        scene.imageMath.OnFinished += () => { imageMathFinished++; };
    }

    [Test]
    public void SolvingTheShuffledGridByClicksFinishesItAndMarksEveryPlayer()
    {
        // The shuffled grid must not start solved; solved reads 1 2 | 3 _ row by row, with index
        // -1 in the empty cell (1, 1).
        Assert.IsFalse(Enumerable.Range(0, 4).All(n => scene.slidingPuzzle.boxes[n / 2, n % 2].index == (n == 3 ? -1 : n + 1)));

        // Stops as soon as the puzzle finishes, so no click lands on a solved grid.
        for (int move = 0; move < 12 && slidingFinished == 0; move++)
        {
            // r is the empty cell's place on Ring; clicking the next place slides that tile in,
            // moving the empty square one step on: empty at (0, 1) gives r = 1 and a click on (1,
            // 1).
            int r = Enumerable.Range(0, 4).First(k => scene.slidingPuzzle.boxes[Ring[k, 0], Ring[k, 1]].IsEmpty());
            scene.ClickTile(Ring[(r + 1) % 4, 0], Ring[(r + 1) % 4, 1]);
        }

        Assert.AreEqual(1, slidingFinished);
        AssertEveryPlayerShowsOnlyMark(0);
    }

    [Test]
    public void ATileThatHasMovedMovesAgainFromItsCurrentCellAndLandsThere()
    {
        (int ei, int ej) = Empty();
        // The other cell of the empty cell's row, which is beside it in a 2 by 2 grid.
        NumberBox tile = scene.slidingPuzzle.boxes[ei, 1 - ej];

        scene.ClickTile(ei, 1 - ej);
        Assert.AreSame(tile, scene.slidingPuzzle.boxes[ei, ej]);
        // Clicks the tile at the cell it moved to, which works only if the grid now holds it
        // there.
        scene.ClickTile(ei, ej);

        Assert.AreSame(tile, scene.slidingPuzzle.boxes[ei, 1 - ej]);
        Assert.IsTrue(scene.slidingPuzzle.boxes[ei, ej].IsEmpty());
        // 50 frames of 0.02 seconds, far beyond NumberBox's 0.2-second move, so any slide has
        // ended.
        scene.Wait(1);
        Assert.AreEqual(new Vector3(ei, 1 - ej, 0), tile.transform.localPosition);
        Assert.AreEqual(new Vector3(ei, ej, 0), scene.slidingPuzzle.boxes[ei, ej].transform.localPosition);
    }

    [Test]
    public void ClickingATileNotBesideTheEmptySquareChangesNothing()
    {
        (int ei, int ej) = Empty();
        NumberBox[,] before = (NumberBox[,])scene.slidingPuzzle.boxes.Clone();

        // The diagonal cell, the one cell of a 2 by 2 grid that is not beside the empty one.
        scene.ClickTile(1 - ei, 1 - ej);

        CollectionAssert.AreEqual(before, scene.slidingPuzzle.boxes);
        Assert.AreEqual(0, slidingFinished);
    }

    [Test]
    public void ShowingEveryLineFinishesThePuzzleAndMarksEveryPlayer()
    {
        // Order 2, 0, 1, so finishing waits for the last line whatever order the lines come in.
        scene.ClickOption(2);
        scene.ClickOption(0);
        Assert.AreEqual(0, imageMathFinished);

        scene.ClickOption(1);

        Assert.AreEqual(1, imageMathFinished);
        AssertEveryPlayerShowsOnlyMark(1);
    }

    [Test]
    public void ClickingAnOptionAgainNeitherFinishesEarlyNorFinishesTwice()
    {
        scene.ClickOption(0);
        scene.ClickOption(0);
        scene.ClickOption(1);
        Assert.IsFalse(scene.imageMath.lines[2].activeSelf);
        Assert.AreEqual(0, imageMathFinished);

        scene.ClickOption(2);
        // A click after finishing must not raise OnFinished again.
        scene.ClickOption(2);

        Assert.AreEqual(1, imageMathFinished);
    }

    /// <summary>
    /// Checks that the finished puzzle's mark shows on every player while the other puzzle's mark
    /// stays hidden.
    /// </summary>
    void AssertEveryPlayerShowsOnlyMark(int puzzle)
    {
        foreach (GameObject[] marks in scene.marks)
        {
            Assert.IsTrue(marks[puzzle].activeSelf);
            Assert.IsFalse(marks[1 - puzzle].activeSelf);
        }
    }

    (int, int) Empty()
    {
        // Scans the cells in row order: k = 3 gives (1, 1).
        int n = Enumerable.Range(0, 4).First(k => scene.slidingPuzzle.boxes[k / 2, k % 2].IsEmpty());
        return (n / 2, n % 2);
    }
}
