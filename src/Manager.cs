/*
 * Switches control among an array of robot characters, each with a robot form and a car form plus
 * its own camera and controls, and also handles a separate giant form. CurrentType records which
 * form is active. It is set from outside through SetEnum and decides whether swaps and lookups
 * work on the robot objects or on the car objects. SwapPlayer carries position, rotation and, in
 * car form, velocity and health over to the next enabled entry. DoTransform and DoGiantTransform
 * give the matching objects to a Transformation component and let it run the change.
 */
using MalbersAnimations;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Manager : MonoBehaviour
{
    public static Manager Instance;

    public PlayerStuff[] Players;

    public GiantStuff Giant;

    public TransformType CurrentType;

    public GameObject SpecialButton;

    [SerializeField]
    Image AttackButton;
    public Image TransformButton;
    public Sprite TransformedSpriteToCar;
    public Sprite TransformedSpriteToTransformer;

    public int PlayerIndex;

    public bool attack;

    public bool IsGiant;

    public bool pullingObjects;

    /// <summary>
    /// Car Rigidbody velocity, saved in SwapPlayer from the outgoing car and applied to the
    /// incoming one.
    /// </summary>
    Vector3 velocity;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    void Start()
    {
        // CurrentPlayer is 1-based, so a value of 1 starts with Players[0].
        PlayerIndex = GameManager.Instance.CurrentPlayer - 1;

        DeactiveAllPlayer();
        ActiveTransformer(PlayerIndex);

        SpecialButton.SetActive(Players[PlayerIndex].useSpecial);

        // The listener looks up a PlayerController at click time, so it acts on whichever one
        // FindObjectOfType returns then, not on a stored reference.
        SpecialButton.GetComponent<Button>().onClick.AddListener(delegate {
            FindObjectOfType<PlayerController>().SpecialAttack();
        });
    }

    void Update()
    {
        // The transform button is locked on every frame while pullingObjects is set and unlocked
        // otherwise.
        if (pullingObjects)
            TransformButton.GetComponent<Button>().interactable = false;
        else 
            TransformButton.GetComponent<Button>().interactable = true;
    }

    void DeactiveGiant()
    {
        Giant.TransformedObject.SetActive(false);
        Giant.TransformedCamera.SetActive(false);
    }

    void DeactiveAllPlayer()
    {
        // Only the form named by CurrentType is hidden; the other form's objects keep their
        // current active state.
        switch (CurrentType)
        {
            //deactive all transfromer objects
            case TransformType.Transformer:
                for(int i = 0; i < Players.Length; i++)
                {
                    Players[i].Player.SetActive(false);
                    Players[i].Camera.SetActive(false);
                }
                break;
            case TransformType.Car:
                for(int i = 0; i < Players.Length; i++)
                {
                    Players[i].TransformedObject.SetActive(false);
                    Players[i].TransformedCamera.SetActive(false);
                }
                break;
        }
    }

    void ActiveTransformer(int Index)
    {
        Debug.Log("i ============ " + Index);
        Players[Index].Player.SetActive(true);
        Players[Index].Camera.SetActive(true);
    }

    void ActiveTransformed(int Index)
    {
        Players[Index].TransformedObject.SetActive(true);
        Players[Index].TransformedCamera.SetActive(true);
    }

    /// <summary>
    /// The parameter names run backwards: To is the source, and From receives the copied position
    /// and rotation.
    /// </summary>
    void UpdateTransform(Transform To, Transform From)
    {
        From.position = To.position;
        From.rotation = To.rotation;
    }

    public void SwapPlayer()
    {
        Time.timeScale = 1;
        // The default, this object's own transform, is kept only if CurrentType matches neither
        // case.
        Transform refTransform = this.transform;

        switch (CurrentType)
        {
            case TransformType.Transformer:
                refTransform = Players[PlayerIndex].Player.transform; 
                break;
            case TransformType.Car:
                refTransform = Players[PlayerIndex].TransformedObject.transform;
                
                velocity = Players[PlayerIndex].TransformedObject.GetComponent<Rigidbody>().velocity;
                break;
        }

        // Steps to the next entry and wraps around; with four Players, index 3 becomes 0. If the
        // next entry's status is false, the index falls back to 0 instead of searching on, so
        // entry 0 is picked even if its own status is false.
        PlayerIndex = PlayerIndex + 1;
        PlayerIndex = PlayerIndex % Players.Length;

        if (!Players[PlayerIndex].status)
        {
            PlayerIndex = 0;
        }

        SpecialButton.SetActive(Players[PlayerIndex].useSpecial);
        AttackButton.sprite = Players[PlayerIndex].Attack;

        // Hiding happens after refTransform was taken; the reference stays readable on the
        // inactive object and is copied below.
        DeactiveAllPlayer();

        switch (CurrentType)
        {
            case TransformType.Transformer:
                ActiveTransformer(PlayerIndex);
                UpdateTransform(refTransform, Players[PlayerIndex].Player.transform);
                break;
            case TransformType.Car:
                ActiveTransformed(PlayerIndex);
                UpdateTransform(refTransform, Players[PlayerIndex].TransformedObject.transform);

                //clone velocity
                Players[PlayerIndex].TransformedObject.GetComponent<Rigidbody>().velocity = velocity;

                // The incoming car's Animal life is set to the shared player health, so the swap
                // keeps the current health value.
                Players[PlayerIndex].TransformedObject.GetComponent<Animal>().life = HealthManager.instance.playerHealth;

                break;
        }
    }

    public void DoTransform()
    {
        int Index;
        // CheckActive finds the visible entry and returns 0 when none is active in the current
        // form.
        Index = CheckActive();

        Players[Index].TransformScript.TransformerPlayer = Players[Index].Player;
        Players[Index].TransformScript.TransformedPlayer = Players[Index].TransformedObject;

        Players[Index].TransformScript.TransformerCamera = Players[Index].Camera;
        Players[Index].TransformScript.TransformedCamera = Players[Index].TransformedCamera;

        Players[Index].TransformScript.TransformerControls = Players[Index].PlayerControls;
        Players[Index].TransformScript.TransformedControls = Players[Index].TransformedControls;

        Players[Index].TransformScript.DoTransform();
    }

    public void DoGiantTransform()
    {
        // The giant's robot-side slots are filled from the current player, so the giant
        // transformation starts from whichever robot is selected.
        Giant.Player = Players[PlayerIndex].Player;
        Giant.Camera = Players[PlayerIndex].Camera;
        Giant.PlayerControls = Players[PlayerIndex].PlayerControls;
        Giant.SpecialButton.SetActive(Giant.useSpecial);
        Giant.SwapingAttack.SetActive(Giant.useSwapAttack);

        Giant.TransformScript.TransformerPlayer = Giant.Player;
        Giant.TransformScript.TransformerCamera = Giant.Camera;
        Giant.TransformScript.TransformerControls = Giant.PlayerControls;

        Giant.TransformScript.TransformedPlayer = Giant.TransformedObject;
        Giant.TransformScript.TransformedCamera = Giant.TransformedCamera;
        Giant.TransformScript.TransformedControls = Giant.TransformedControls;

        Giant.TransformScript.DoTransform();
        // ReferenceCalling is started on this Manager, so the coroutine keeps running after the
        // Transformation object deactivates itself.
        StartCoroutine(Giant.TransformScript.ReferenceCalling());
    }

    /// <summary>
    /// Returns the first entry whose object for the current form is active, or 0 if none is.
    /// </summary>
    int CheckActive()
    {
        switch (CurrentType)
        {
            case TransformType.Transformer:
                for (int i = 0; i < Players.Length; i++)
                {
                    if (Players[i].Player.activeSelf)
                    {
                        return i;
                    }
                }
                break;
            case TransformType.Car:
                for (int i = 0; i < Players.Length; i++)
                {
                    if (Players[i].TransformedObject.activeSelf)
                    {
                        return i;
                    }
                }
                break;
        }
        return 0;
    }

    public void SetEnum(TransformType NextType)
    {
        CurrentType = NextType;
    }

    /// <summary>
    /// The first four Players entries get a status here, so Players needs at least four entries or
    /// this throws.
    /// </summary>
    public void ChangeCurrentPlayer(
        bool GiantRobot,
        bool FirstRobot,
        bool SecondRobot,
        bool ThirdRobot, 
        bool FourthRobot)
    {
        Giant.status = GiantRobot;
       
        // Only the first four entries are set; any further entries keep their serialized status.
        Players[0].status = FirstRobot;
        Players[1].status = SecondRobot;
        Players[2].status = ThirdRobot;
        Players[3].status = FourthRobot;
    }

    /// <summary>
    /// Hides the current form of every player, then shows the giant's car-form object and its
    /// camera; LevelManager calls this when the giant health swap is applied.
    /// </summary>
    public void ActiveGiant()
    {
        DeactiveAllPlayer();
        Giant.TransformedObject.SetActive(true);
        Giant.TransformedCamera.SetActive(true);
    }

    /// <summary>
    /// Turns on LevelManager's GiantTransform object, following the level's usesGiant flag, only
    /// when no robot-form player is active.
    /// </summary>
    void TransformerCheepa()
    {
        if(CheckActiveCHeepa() == -1)
        {
            LevelManager.Instance.GiantTransform.SetActive(LevelManager.Instance.giveIsGiantUse(GameManager.Instance.CurrentLevel));
        }
    }

    /// <summary>
    /// Returns -1 when in robot form with some robot active, and 0 otherwise, including whenever
    /// CurrentType is Car.
    /// </summary>
    int CheckActiveCHeepa()
    {
        switch (CurrentType)
        {
            case TransformType.Transformer:
                for (int i = 0; i < Players.Length; i++)
                {
                    if (Players[i].Player.activeSelf)
                    {
                        return -1;
                    }
                }
                break;

        }
        return 0;
    }


}
