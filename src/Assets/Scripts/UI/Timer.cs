/*
 * Refreshes the on-screen timer about once a second. Start launches an endless coroutine that
 * reads MyTime.Time() and passes the value to uiManager.UpdateTimer.
 */
using TMPro;
using UnityEngine;

public class Timer : MonoBehaviour
{
    public UIManager uiManager;
    float time;
    private const float updateInterval = 1.0f;
    private System.Collections.IEnumerator coroutine;
    private void UpdateTimer(float time)
    {
        uiManager.UpdateTimer(time);

    }

    System.Collections.IEnumerator TimerCoroutine()
    {
        while (true)
        {
            time = MyTime.Time();
            UpdateTimer(time);


            // Yielding here keeps the endless loop from blocking the frame. The first update runs
            // at once during Start.
            yield return new WaitForSeconds(updateInterval);
        }
    }

    void Start()
    {
        coroutine = TimerCoroutine();
        StartCoroutine(coroutine);
    }



    // Update is called once per frame
    void Update()
    {
    }
}
