using System.Collections;
using UnityEngine;

/// <summary>
/// Runs the round of the current level: counts its finished tasks and ends the round once, won when
/// every task is done or lost through GameLoose.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager Instance;

    // Chosen in the menus. Both count from 1.
    public int CurrentLevel = 1;
    public int CurrentPlayer = 1;

    // The number of tasks of each level, indexed from zero like LevelManager.Levels.
    public int[] LevelTasks;
    public int TasksDone;

    public bool isTransforming;
    public bool RoundOver;

    public VALVOBEX_GameController Controller;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    public void TaskComplete()
    {
        if (RoundOver)
            return;
        TasksDone++;
        Debug.Log("Task complete: " + TasksDone + " of " + LevelTasks[CurrentLevel - 1]);
        if (TasksDone >= LevelTasks[CurrentLevel - 1])
        {
            RoundOver = true;
            Controller.LevelComplete();
        }
    }

    /// <summary>
    /// reason 0 is out of bounds, 1 is death. The failed panel shows after the controller's
    /// GameLooseDelay.
    /// </summary>
    public void GameLoose(int reason)
    {
        if (RoundOver)
            return;
        RoundOver = true;
        StartCoroutine(LooseAfterDelay(reason));
    }

    IEnumerator LooseAfterDelay(int reason)
    {
        yield return new WaitForSeconds(Controller.GameLooseDelay);
        Controller.LevelFailed(reason);
    }
}
