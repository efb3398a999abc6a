/*
 * Runs a 2 by 2 sliding puzzle: Start builds four NumberBox tiles in solved order, shuffles them
 * with random legal moves and gives each tile ClickToSwap as its click callback. A click goes
 * through Move, which swaps the tile with an adjacent empty square in boxes and tells both tiles
 * their new cells; IsSolved then decides whether OnFinished fires.
 */
using Cinemachine;
using System;
using Unity.Netcode;
using UnityEngine;
using UnityEngine.UI;

public class SlidingPuzzle : MonoBehaviour
{
    public Action OnFinished;
    public NumberBox boxPrefab;
    public NumberBox[,] boxes;
    public Sprite[] sprites;

    void Start()
    {
        // Cell n = i * 2 + j gets tile n + 1, so tile 4 in the last cell is the empty square.
        boxes = new NumberBox[2, 2];
        for (int i = 0; i < 2; i++)
        {
            for (int j = 0; j < 2; j++)
            {
                int n = i * 2 + j;
                boxes[i, j] = Instantiate(boxPrefab, transform);
                boxes[i, j].transform.localPosition = new Vector3(i, j, 0);
                boxes[i, j].Init(i, j, n + 1, sprites[n], ClickToSwap);
            }
        }
        // Random legal moves keep the grid solvable.
        while (IsSolved())
        {
            // Each round makes 20 random attempts, and a cell not beside the empty square does
            // nothing; the round repeats if the grid ends solved.
            for (int k = 0; k < 20; k++)
            {
                Move(UnityEngine.Random.Range(0, 2), UnityEngine.Random.Range(0, 2));
            }
        }
    }

    void ClickToSwap(int i, int j)
    {
        // Shuffling calls Move directly, so OnFinished fires only for player clicks.
        if (Move(i, j) && IsSolved())
        {
            OnFinished?.Invoke();
        }
    }

    // Swaps the tile at (i, j) with the empty square if that is beside it.
    bool Move(int i, int j)
    {
        for (int ei = 0; ei < 2; ei++)
        {
            for (int ej = 0; ej < 2; ej++)
            {
                // With the empty square at (1,1), clicking (0,1) gives distance 1 and swaps, while
                // (0,0) gives 2 and does nothing.
                if (boxes[ei, ej].IsEmpty() && Math.Abs(ei - i) + Math.Abs(ej - j) == 1)
                {
                    NumberBox tile = boxes[i, j];
                    boxes[i, j] = boxes[ei, ej];
                    boxes[ei, ej] = tile;
                    tile.UpdatePos(ei, ej);
                    boxes[i, j].UpdatePos(i, j);
                    return true;
                }
            }
        }
        return false;
    }

    bool IsSolved()
    {
        for (int i = 0; i < 2; i++)
        {
            for (int j = 0; j < 2; j++)
            {
                // The empty square is skipped, so for example tile 3 must sit at (1,0).
                if (!boxes[i, j].IsEmpty() && boxes[i, j].index != i * 2 + j + 1)
                {
                    return false;
                }
            }
        }
        return true;
    }
}
