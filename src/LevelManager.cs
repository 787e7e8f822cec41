/*
 * Holds the per-level settings and, on start, hides the giant-related objects and tells Manager
 * which robots the current level enables. It also swaps the player's health to a fixed 1000 for
 * the giant form and later puts it back, keeping the earlier values in two fields between the
 * calls.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public static LevelManager Instance;

    public LevelInfo[] Levels;

    public Manager Reference;

    public HealthManager HealthReference;

    public GameObject GiantTransform;
    public GameObject SwapButton;
    public GameObject CarTransform;
    public GameObject SwapAttack;
    public GameObject SpecialAttackGiant;

    private float health;

    private float maxhealth;

    private void Start()
    {
        // Only the first instance registers itself; a later one still runs the rest of Start, but
        // Instance keeps pointing to the first.
        if (Instance == null)
        {
            Instance = this;
        }

        GiantTransform.SetActive(false);
        SpecialAttackGiant.SetActive(false);

        // CurrentLevel is 1-based, so level 1 reads Levels[0]; a level above Levels.Length throws.
        LevelInfo level = Levels[GameManager.Instance.CurrentLevel - 1];
        Reference.ChangeCurrentPlayer(level.usesGiant, level.use1stRobot, level.use2ndRobot, level.use3rdRobot, level.use4thRobot);
    }

    public void TaskComplete()
    {
        GameManager.Instance.TaskComplete();
    }

    public bool giveIsGiantUse(int currentLevel)
    {
        return Levels[currentLevel - 1].usesGiant;

    }

    public void UpdateInfoOnGiant(bool revert)
    {
        // With revert false, the current and maximum health are saved before health is raised to
        // 1000. With revert true, maxhealth is shown through SetHealthValue and the saved health
        // is then written back without another SetHealthValue call.
        if (!revert)
        {
            health = HealthReference.playerHealth;
            maxhealth = HealthReference.MaxHealth;
            HealthReference.playerHealth = 1000;
            HealthReference.SetHealthValue();
            Reference.ActiveGiant();
            CarTransform.SetActive(false);
        }
        else
        {
            HealthReference.playerHealth = maxhealth;
            HealthReference.SetHealthValue();
            HealthReference.playerHealth = health;
        }
    }

    [System.Serializable]
    public struct LevelInfo
    {
        public string LevelName;

        public bool usesGiant;

        public bool use1stRobot;

        public bool use2ndRobot;

        public bool use3rdRobot;

        public bool use4thRobot;
    }
}
