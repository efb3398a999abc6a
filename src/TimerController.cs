using System;
using TMPro;
using UnityEngine;

public class TimerController : MonoBehaviour
{
    public Action OnTimeFinished;
    [SerializeField] private TestRelay testRelay;
    [SerializeField] private float time;
    [SerializeField] private TextMeshProUGUI timerText;
    public bool isEnable;
    float currentTime;
    // Start is called before the first frame update
    void Start()
    {
        // The parameterless overload unsubscribes itself, so the timer is enabled on the first
        // relay start only.
        testRelay.OnRelayStart += EnableTimer;
        currentTime = time;
    }

    void Update()
    {
        if(isEnable)
        {
            if (currentTime > 0)
            {
                // Clamped to 0, because the last frame can push the time below zero.
                currentTime = Mathf.Max(currentTime - Time.deltaTime, 0);
                // Shows whole minutes and seconds, e.g. 125.7 left shows "02:05".
                timerText.text = Mathf.FloorToInt(currentTime / 60).ToString("00") + ":" + Mathf.FloorToInt(currentTime % 60).ToString("00");
            }
            else
            {
                // Time is up; disabling here fires OnTimeFinished once.
                currentTime = 0;
                isEnable = false;
                OnTimeFinished?.Invoke();
            }
        }
        
    }

    public void EnableTimer()
    {
        testRelay.OnRelayStart -= EnableTimer;
        EnableTimer(true);
    }

    public void EnableTimer(bool value)
    {
        isEnable = value;
        timerText.gameObject.SetActive(value);
    }
}
