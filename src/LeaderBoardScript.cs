/*
 * Connects the game to Google Play Games leaderboards. Awake activates the Play Games platform as
 * Social.Active. Start waits two seconds and signs in only if the device reports network
 * reachability. The public handlers show the leaderboard, report a score, sign out or load scenes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class LeaderBoardScript : MonoBehaviour
{
    public string leaderboard;
    // Start is called before the first frame update
    IEnumerator Start()
    {
        yield return new WaitForSeconds(2);
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            LogIn();
        }
    }

    void Awake()
    {
        PlayGamesPlatform.DebugLogEnabled = true;
        // Activation happens in Awake so the platform is active before the delayed sign-in and any
        // handler uses Social.
        PlayGamesPlatform.Activate();
    }

    public void LogIn()
    {
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                Debug.Log("Login Sucess");
            }
            else
            {
                Debug.Log("Login failed");
            }
        });
    }

    public void OnShowLeaderBoard()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboard);
        }
    }

    public void OnAddScoreToLeaderBorad()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            if (Social.localUser.authenticated == true)
            {

                // Reports a fixed score of 100, and only when the local user is already
                // authenticated.
                Social.ReportScore(100, leaderboard, (bool success) =>
                {
                    if (success)
                    {
                        Debug.Log("Update Score Success");
                    }
                    else
                    {
                        Debug.Log("Update Score Fail");
                    }
                });
            }

        }
    }

    public void OnLogOut()
    {
        ((PlayGamesPlatform)Social.Active).SignOut();
    }

    public void OnNextScene()
    {
        // LoadLevel takes a build index, here 1; the notification handler uses 3.
        Application.LoadLevel(1);
    }

    public void OnNotificationScene()
    {
        Application.LoadLevel(3);
    }
}
