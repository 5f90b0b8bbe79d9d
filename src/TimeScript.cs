/*
 * Counts the level time upward each frame and shows it in the timer text as minutes and two-digit
 * seconds.
 */
using UnityEngine;
using UnityEngine.UI;
public class TimeScript : MonoBehaviour
{
    public GameObject FailPanel;
    public bool timee;
    public bool gameOver;
    public float totalTime;
    public Text timer;
    void Update()
    {
        totalTime += Time.deltaTime;
        UpdateLevelTimer(totalTime);
    }
    public void UpdateLevelTimer(float totalSeconds)
    {
        int minutes = Mathf.FloorToInt(totalSeconds / 60f);
        int seconds = Mathf.RoundToInt(totalSeconds % 60f);

        // Rounding can give 60. For example, at 119.6 seconds, 119.6 % 60 = 59.6 rounds to 60, so
        // the display becomes 2:00 instead of 1:60.
        if (seconds == 60)
        {
            seconds = 0;
            minutes++;
        }
        timer.text = minutes.ToString("0") + ":" + seconds.ToString("00");
    }
}
