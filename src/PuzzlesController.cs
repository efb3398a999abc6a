/*
 * Relays puzzle completion to players: when the sliding or image-math puzzle raises OnFinished,
 * every PlayerController found in the scene gets SetPuzzlesCompletes with index 0 or 1
 * respectively.
 */
using UnityEngine;

public class PuzzlesController : MonoBehaviour
{
    [SerializeField] private SlidingPuzzle slidingPuzzle;
    [SerializeField] private ImageMathManager imageMathManager;
    [SerializeField] private PlayerController[] allPlayers;

    private void Start()
    {
        slidingPuzzle.OnFinished += OnSlidingPuzzleFinished;
        imageMathManager.OnFinished += OnImageMathPuzzleFinished;
    }

    [ContextMenu("OnSlidingPuzzleFinished")]
    private void OnSlidingPuzzleFinished()
    {
        // Searching the scene again on each call replaces the serialized array, so players created
        // after Start are included.
        allPlayers = FindObjectsOfType<PlayerController>();
        for (int i = 0; i < allPlayers.Length; i++)
        {
            allPlayers[i].SetPuzzlesCompletes(0);
        }
    }

    [ContextMenu("OnImageMathPuzzleFinished")]
    private void OnImageMathPuzzleFinished()
    {
        allPlayers = FindObjectsOfType<PlayerController>();
        for (int i = 0; i < allPlayers.Length; i++)
        {
            allPlayers[i].SetPuzzlesCompletes(1);
        }
    }
}
