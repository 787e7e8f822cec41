using UnityEngine;

/// <summary>
/// Offers a rewarded video to a player who died, and revives the player when it is watched.
/// </summary>
public class VALVOBEX_OfferWall : MonoBehaviour
{
    public static VALVOBEX_OfferWall Instance;

    // The slot HealthManager checks before offering.
    public int RewardedVideoSlot = 4;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    public void CheckRewardedVideo()
    {
        Debug.Log("Offering a rewarded video to revive");
        ConsoliAds.Instance.ShowRewardedVideo(RewardedVideoSlot, Revive);
    }

    void Revive()
    {
        HealthManager health = HealthManager.instance;
        health.IncreaseHealth(health.MaxHealth - health.playerHealth);
        health.revivesTaken++;
        Debug.Log("Revived with " + health.playerHealth + " health");
    }
}
