/*
 * Shows the win or lose canvas: the lose canvas appears when the timer raises OnTimeFinished,
 * hooked up in Start, while the win canvas waits for a call to EnableWinResult.
 */
using UnityEngine;

public class ResultController : MonoBehaviour
{
    [SerializeField] private GameObject canvasWin;
    [SerializeField] private GameObject canvasLose;
    [SerializeField] private TimerController timerController;

    private void Start()
    {
        timerController.OnTimeFinished += EnableLoseResult;
    }

    public void EnableWinResult()
    {
        canvasWin.SetActive(true);
    }

    public void EnableLoseResult()
    {
        canvasLose.SetActive(true);
    }
}
