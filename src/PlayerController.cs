using Unity.Netcode;
using Unity.Netcode.Components;
using UnityEngine;

public class PlayerController : NetworkBehaviour
{
    /// <summary>
    /// One completion mark per puzzle, hidden until that puzzle is done.
    /// </summary>
    [SerializeField] private GameObject[] puzzlesCompletes;

    /// <summary>
    /// Target transform for the follow camera.
    /// </summary>
    public Transform PlayerCameraRoot { get; set; }

    public void SetPuzzlesCompletes(int index)
    {
        puzzlesCompletes[index].SetActive(true);
    }

    public void Win()
    {
        FindObjectOfType<TimerController>().EnableTimer(false);
        FindObjectOfType<ResultController>().EnableWinResult();
    }
}
