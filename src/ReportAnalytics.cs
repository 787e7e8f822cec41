/*
 * Sends GameAnalytics progression events for the session: a start in Start, a complete on pause
 * and on quit, and a start on resume.
 */
using UnityEngine;
using GameAnalyticsSDK;

public class ReportAnalytics : MonoBehaviour
{
    private bool isGamePause = false;

    // Start is called before the first frame update
    void Start()
    {
        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Start, "GameStart");
    }

    private void OnApplicationPause(bool isPause)
    {
        if (isPause)
        {
            isGamePause = isPause;
            GameAnalytics.NewProgressionEvent(GAProgressionStatus.Complete, "GamePaused");
        }
        else
        {
            // isGamePause ensures a resume event follows only a recorded pause, not an unpaused
            // callback with no pause before it.
            if (isGamePause)
            {
                isGamePause = isPause;
                GameAnalytics.NewProgressionEvent(GAProgressionStatus.Start, "GameResume");
            }
        }
    }

    void OnApplicationQuit()
    {
        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Complete, "GameQuit");
    }
}
