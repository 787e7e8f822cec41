using GameAnalyticsSDK;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Wraps GameAnalytics progression events. Start opens and Complete closes an event under the given
/// name, as ReportAnalytics does for pause and resume.
/// </summary>
public class GA_TestLogEvents : MonoBehaviour
{
    static private GA_TestLogEvents instance = null; // Used to ensure only one instance of this class exists

    private GA_TestLogEvents()
    {
        // Used to ensure only one instance of this class exists - cont.
    }

    static public GA_TestLogEvents Instance
    {
        get
        {
            // Used to ensure only one instance of this class exists - cont.
            if (ReferenceEquals(instance, null))
            {
                instance = new GA_TestLogEvents();
            }

            return instance;
        }
    }

    public void GameAnalyticeEventStart(string eventString)
    {
        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Start, eventString);
    }

    public void GameAnalyticeEventEnd(string eventString)
    {
        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Complete, eventString);
    }
}
