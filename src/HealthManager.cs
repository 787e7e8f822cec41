/*
 * Tracks the player's health, draws it on a fill image and feeds the static blood values of
 * BleedBehavior. Start takes the inspector health as the maximum, and Update redraws the bar each
 * frame. Both damage overloads raise BloodAmount for each hit and set a minimum blood level that
 * follows missing health. On first reaching zero they either hand off to the offer wall when a
 * rewarded video is available, or run the death sequence for whichever form is active and report a
 * loss to GameManager. The Collision overload also logs which form was hit.
 */
using MalbersAnimations;
using UnityEngine;
using UnityEngine.UI;

public class HealthManager : MonoBehaviour
{
    Transform player;
    public float playerHealth;
    public Image playerHealthSlider;
    /// <summary>
    /// Assigned in Start, so it stays unset for any script that reads it before this Start runs.
    /// </summary>
    public static HealthManager instance;//Singlton 
    /// <summary>
    /// Every object listed here is deactivated when the death sequence runs.
    /// </summary>
    public GameObject[] disableControlles;
    public GameObject blast;
    public Animator playerAnimator;
    public bool robot;
    public bool car;
    public GameObject[] bulletParticles;
    public bool PlayerDead;
    /// <summary>
    /// Ensures the death sequence runs at most once; it is set only on the branch where no rewarded
    /// video is available.
    /// </summary>
    public bool deadOnce;
    /// <summary>
    /// Divisor for the bar and for the blood fractions, taken from playerHealth; a zero value makes
    /// those fractions infinite or NaN.
    /// </summary>
    public float MaxHealth;
    public int revivesTaken;
    /// <summary>
    /// Set whenever health first reaches zero, including when the rewarded video branch is taken.
    /// </summary>
    public bool diedOneTime;
    public VALVOBEX_GameController controller;
    private Manager _manager;

    /// <summary>
    /// Blood added per hit is this value times damage over current health: at 100 health a 10
    /// damage hit adds 3*10/100 = 0.3.
    /// </summary>
    [SerializeField] private float damageBloodAmount = 3;
    /// <summary>
    /// Ceiling for minBloodAmount at zero health: with MaxHealth 100 and health 50 the minimum is
    /// 0.6*50/100 = 0.3.
    /// </summary>
    public float maxBloodIndication = 0.6f;

    void Start()
    {
        instance = this; PlayerDead = false;
        MaxHealth = playerHealth;
        player = transform;
        _manager = GetComponent<Manager>();
        this.SetHealthValue();
        // BleedBehavior's fields are static and persist across scene loads, so both are cleared
        // for a new round.
        BleedBehavior.BloodAmount = 0;
        BleedBehavior.minBloodAmount = 0;
    }

    public void SetHealthValue()
    {
        // Resets the maximum to the current health, so calling this after damage lowers the cap:
        // at 60 health MaxHealth becomes 60 and the bar shows full.
        MaxHealth = playerHealth;
        playerHealthSlider.fillAmount = playerHealth / MaxHealth;
    }
    public void IncreaseHealth(float HealthNew)
    {
        // Has no effect at full health. Otherwise it heals and clamps to the cap: with max 100, 95
        // + 10 becomes 100 and the blood minimum returns to 0.
        if (playerHealth < MaxHealth) { playerHealth += HealthNew; if (playerHealth > MaxHealth) { playerHealth = MaxHealth; } BleedBehavior.minBloodAmount = maxBloodIndication * (MaxHealth - playerHealth) / MaxHealth; }
    }

    void Update()
    {
        // Redrawing every frame means direct edits to playerHealth show up on the next frame
        // without any extra call.
        this.playerHealthSlider.fillAmount = this.playerHealth / this.MaxHealth;
    }

    public void ReducePlayerHealth(float damage, Collision other)
    {
        // Uses health from before the subtraction. Clamp01 limits each hit to at most 1. At zero
        // health the ratio is infinite and clamps to 1, and at negative health it clamps to 0.
        BleedBehavior.BloodAmount += Mathf.Clamp01(damageBloodAmount*damage/playerHealth);
        playerHealth -= damage;
        // Grows linearly as health falls and passes maxBloodIndication once health is negative: at
        // -10 of 100 it is 0.6*110/100 = 0.66.
        BleedBehavior.minBloodAmount = maxBloodIndication*(MaxHealth-playerHealth)/MaxHealth;
        // This block only logs which form took the hit and does not change state.
        if (_manager.IsGiant == false)
        {
            if (_manager.Players[_manager.PlayerIndex].Player.activeSelf)
                print("playerdamaed");
            else if (_manager.Players[_manager.PlayerIndex].TransformedObject.activeSelf)
            {
                print("transidamaed");
            }
        }
        else if (_manager.Giant.Player.activeSelf)
            print("giantlocal");
        else if (_manager.Giant.TransformedObject.activeSelf)
        {
            print("giantgiantdamge");
        }
        // Health at or below zero counts as death, but only until deadOnce is set.
        if (this.playerHealth <= 0f && deadOnce == false)
        {
            diedOneTime = true;
            // On this branch deadOnce stays false, so any later hit while health is at or below
            // zero repeats this check.
            if (ConsoliAds.Instance.IsRewardedVideoAvailable(4))
            {
                VALVOBEX_OfferWall.Instance.CheckRewardedVideo();
            }
            else
            {
                deadOnce = true;
                this.PlayerDead = true;
                this.DisableAllControlles();
                // A car form on a non-giant player plays the animal death animation and disables
                // its movement and input components, with no blast spawned.
                if (Manager.Instance.CurrentType == TransformType.Car
                    && Manager.Instance.IsGiant == false)
                {
                    Manager.Instance.Players[Manager.Instance.PlayerIndex].TransformedObject
                        .GetComponent<Animator>().SetTrigger("Death");
                    Manager.Instance.Players[Manager.Instance.PlayerIndex].TransformedObject
                        .GetComponent<Animator>().SetBool("Action", false);
                    Manager.Instance.Players[Manager.Instance.PlayerIndex].TransformedObject
                        .GetComponent<Animal>().enabled = false;
                    Manager.Instance.Players[Manager.Instance.PlayerIndex].TransformedObject
                        .GetComponent<MalbersInput>().enabled = false;
                    foreach (GameObject o in this.bulletParticles)
                    {
                        o.SetActive(false);
                    }
                    print("here wolf");
                }
                else if (Manager.Instance.IsGiant || Manager.Instance.CurrentType == TransformType.Robot)
                {
                    if (Manager.Instance.Players[Manager.Instance.PlayerIndex].Player.activeSelf)
                    {
                        Manager.Instance.Players[Manager.Instance.PlayerIndex].Player.GetComponent<Animator>().SetTrigger("Dead");
                        Manager.Instance.Players[Manager.Instance.PlayerIndex].Player.GetComponent<Animator>().SetTrigger("Dead");

                        Manager.Instance.Players[Manager.Instance.PlayerIndex].Player.GetComponent<ThirdPersonUserControl>().enabled = false;
                        Manager.Instance.Players[Manager.Instance.PlayerIndex].Player.GetComponent<ThirdPersonCharacter>().enabled = false;
                        Manager.Instance.Players[Manager.Instance.PlayerIndex].Player.GetComponent<PlayerController>().enabled = false;
                        if (blast)
                        {
                            GameObject F = Instantiate(blast, Manager.Instance.Players[Manager.Instance.PlayerIndex].Player.transform.position,
                            Manager.Instance.Players[Manager.Instance.PlayerIndex].Player.transform.rotation);
                            // The blast effect removes itself after two seconds.
                            Destroy(F, 2f);
                        }
                        foreach (GameObject o in this.bulletParticles)
                        {
                            o.SetActive(false);
                        }


                    }
                    else
                    {
                        Manager.Instance.Giant.TransformedObject.GetComponent<Animator>().SetTrigger("Dead");
                        Manager.Instance.Giant.TransformedObject.GetComponent<ThirdPersonUserControl>().enabled = false;
                        Manager.Instance.Giant.TransformedObject.GetComponent<ThirdPersonCharacter>().enabled = false;
                        Manager.Instance.Giant.TransformedObject.GetComponent<PlayerController>().enabled = false;
                        if (blast)
                        {
                            GameObject F = Instantiate(blast, Manager.Instance.Giant.TransformedObject.transform.position,
                                Manager.Instance.Giant.TransformedObject.transform.rotation);
                            Destroy(F, 2f);
                        }
                        foreach (GameObject o in this.bulletParticles)
                        {
                            o.SetActive(false);
                        }
                    }

                }
                // Sets the controller's loss delay before the loss is reported.
                controller.GameLooseDelay = 3f;
                Manager.Instance.attack = false;
                GameManager.Instance.GameLoose(1);
            }
        }
    }

    /// <summary>
    /// Same flow as the Collision overload, without the logging. Its car branch instead spawns a
    /// blast that is removed after half a second and plays no death animation.
    /// </summary>
    public void ReducePlayerHealth(float damage)
    {
        BleedBehavior.BloodAmount += Mathf.Clamp01(damageBloodAmount*damage/playerHealth);
        playerHealth -= damage;
        BleedBehavior.minBloodAmount = maxBloodIndication*(MaxHealth-playerHealth)/MaxHealth;

        if (this.playerHealth <= 0f && deadOnce == false)
        {
            diedOneTime = true;
            if (ConsoliAds.Instance.IsRewardedVideoAvailable(4))
            {
                VALVOBEX_OfferWall.Instance.CheckRewardedVideo();
            }
            else
            {
                deadOnce = true;
                this.PlayerDead = true;
                this.DisableAllControlles();
                if (Manager.Instance.CurrentType == TransformType.Car
                    && Manager.Instance.IsGiant == false)
                {
                    if (blast)
                    {
                        GameObject F = Instantiate(blast, Manager.Instance.Players[Manager.Instance.PlayerIndex].TransformedObject.transform.position,
                            Manager.Instance.Players[Manager.Instance.PlayerIndex].TransformedObject.transform.rotation);
                        Destroy(F, 0.5f);
                    }
                    foreach (GameObject o in this.bulletParticles)
                    {
                        o.SetActive(false);
                    }
                }
                else if (Manager.Instance.IsGiant || Manager.Instance.CurrentType == TransformType.Robot)
                {
                    if (Manager.Instance.Players[Manager.Instance.PlayerIndex].Player.activeSelf)
                    {
                        Manager.Instance.Players[Manager.Instance.PlayerIndex].Player.GetComponent<Animator>().SetTrigger("Dead");
                        Manager.Instance.Players[Manager.Instance.PlayerIndex].Player.GetComponent<Animator>().SetTrigger("Dead");
                        Manager.Instance.Players[Manager.Instance.PlayerIndex].Player.GetComponent<ThirdPersonUserControl>().enabled = false;
                        Manager.Instance.Players[Manager.Instance.PlayerIndex].Player.GetComponent<ThirdPersonCharacter>().enabled = false;
                        Manager.Instance.Players[Manager.Instance.PlayerIndex].Player.GetComponent<PlayerController>().enabled = false;
                        if (blast)
                        {
                            GameObject L = Instantiate(blast, Manager.Instance.Players[Manager.Instance.PlayerIndex].Player.transform.position,
                            Manager.Instance.Players[Manager.Instance.PlayerIndex].Player.transform.rotation);
                            Destroy(L, 2f);
                        }
                        foreach (GameObject o in this.bulletParticles)
                        {
                            o.SetActive(false);
                        }
                    }
                    else
                    {
                        Manager.Instance.Giant.TransformedObject.GetComponent<Animator>().SetTrigger("Dead");
                        Manager.Instance.Giant.TransformedObject.GetComponent<ThirdPersonUserControl>().enabled = false;
                        Manager.Instance.Giant.TransformedObject.GetComponent<ThirdPersonCharacter>().enabled = false;
                        Manager.Instance.Giant.TransformedObject.GetComponent<PlayerController>().enabled = false;
                        if (blast)
                        {
                            // This blast is placed at the current player's Player transform even
                            // though the giant object is the one being killed.
                            GameObject F = Instantiate(blast, Manager.Instance.Players[Manager.Instance.PlayerIndex].Player.transform.position,
                                Manager.Instance.Players[Manager.Instance.PlayerIndex].Player.transform.rotation);
                            Destroy(F, 2f);
                        }
                        foreach (GameObject o in this.bulletParticles)
                        {
                            o.SetActive(false);
                        }
                    }
                }
                controller.GameLooseDelay = 3f;
                Manager.Instance.attack = false;
                GameManager.Instance.GameLoose(1);
            }
        }

    }

    /// <summary>
    /// A null entry in disableControlles throws here and stops the rest of the death sequence.
    /// </summary>
    private void DisableAllControlles()
    {
        foreach (GameObject a in disableControlles)
        {
            a.SetActive(false);
        }
    }

    /// <summary>
    /// Restores normal time scale, plays the death animation on the current player's transformed
    /// object and reports the loss directly, without touching health, deadOnce or the controls.
    /// </summary>
    public void GameLoose()
    {
        Time.timeScale = 1f;
        Manager.Instance.Players[Manager.Instance.PlayerIndex].TransformedObject
            .GetComponent<Animator>().SetTrigger("Death");
        Manager.Instance.Players[Manager.Instance.PlayerIndex].TransformedObject
            .GetComponent<Animator>().SetBool("Action", false);
        GameManager.Instance.GameLoose(1);
    }
}
