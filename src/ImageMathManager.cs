/*
 * Reveals the line matching each clicked option button and raises OnFinished once every line is
 * shown.
 */
using System;
using Unity.Netcode;
using UnityEngine;
using UnityEngine.UI;

public class ImageMathManager : MonoBehaviour
{
    public Action OnFinished;
    public Sprite[] sprites;
    public GameObject[] lines;
    public Button[] OptionButtons;

    void Start()
    {
        for (int k = 0; k < OptionButtons.Length; k++)
        {
            // Copies k so each listener keeps its own index, not the loop's final value.
            int line = k;
            OptionButtons[k].onClick.AddListener(() => { ShowLine(line); });
        }
    }

    void ShowLine(int k)
    {
        // A repeat click returns early, so OnFinished is not raised again.
        if (lines[k].activeSelf)
        {
            return;
        }
        lines[k].SetActive(true);
        // Showing the last line still hidden finishes the puzzle.
        if (Array.TrueForAll(lines, line => line.activeSelf))
        {
            OnFinished?.Invoke();
        }
    }
}
