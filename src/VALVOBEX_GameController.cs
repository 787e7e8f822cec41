using UnityEngine;

/// <summary>
/// Shows the end of the round that GameManager hands it.
/// </summary>
public class VALVOBEX_GameController : MonoBehaviour
{
    // Seconds between a lost round and the level failed panel. HealthManager sets 3 on death.
    public float GameLooseDelay = 1f;
    public GameObject LevelCompletePanel;
    public GameObject LevelFailedPanel;

    public void LevelComplete()
    {
        Debug.Log("Level complete");
        LevelCompletePanel.SetActive(true);
    }

    /// <summary>
    /// reason 0 is out of bounds, 1 is death.
    /// </summary>
    public void LevelFailed(int reason)
    {
        Debug.Log("Level failed: " + (reason == 0 ? "out of bounds" : "died"));
        LevelFailedPanel.SetActive(true);
    }
}
