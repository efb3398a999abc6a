using Cinemachine;
using Unity.Netcode;
using UnityEngine;
using UnityEngine.UI;

public class SlidingPuzzle : MonoBehaviour
{
    public NumberBox boxPrefab;
    /// <summary>
    /// Two-dimensional grid of tiles; the slot holding index -1 is the empty square.
    /// </summary>
    public NumberBox[,] boxes;
    public Sprite[] sprites;
}
