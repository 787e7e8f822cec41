/*
 * Runs a timed change between a robot form and a car form for one character. DoTransform activates
 * this effect object, picks the direction from whether the robot is active and starts Tranform.
 * The coroutine hides the source form, plays an animation, optionally lerps this object's scale
 * and waits delay seconds. It then shows the target form at the source's position and yaw,
 * switches controls and cameras, tells Manager the new form and deactivates itself. Manager fills
 * the object slots before each call, and for the giant it also runs ReferenceCalling to toggle the
 * health boost.
 */
using System.Collections;
using UnityEngine;

public class Transformation : MonoBehaviour
{
    public TransformType transformInto;

    public GameObject TransformerPlayer;
    public GameObject TransformedPlayer;

    public GameObject TransformedControls;
    public GameObject TransformerControls;

    public GameObject TransformerCamera;
    public GameObject TransformedCamera;

    [SerializeField]
    private bool ChangeScale = false;

    [SerializeField]
    private float maxScale;

    [SerializeField]
    private float minScale;

    [SerializeField]
    private float time;


    [SerializeField] bool IsMegaTransform = false;
    [SerializeField] GameObject MegaTransformButton;

    /// <summary>
    /// Set only while the coroutine waits, so Update lerps the scale just during the animation.
    /// </summary>
    bool doscale = false;

    public GameObject SwapButton;

    private Animator _animator;
    private AudioSource _source;

    public float delay = 2.5f;

    public string TransformerToCar = "TransformerToCar";
    public string CarToTransformer = "CarToTransformer";

    private void OnEnable()
    {
        // Looked up in OnEnable, which runs when DoTransform activates this object, before the
        // coroutine uses them.
        _animator = GetComponent<Animator>();
        _source = GetComponent<AudioSource>();
    }

    public void DoTransform()
    {
        gameObject.SetActive(true);

        // The robot's activeInHierarchy decides the direction: a visible robot turns into a car,
        // otherwise the car turns into a robot.
        if (TransformerPlayer.activeInHierarchy)
        {
            LevelManager.Instance.CarTransform.SetActive(false);
            transformInto = TransformType.Car;
            Manager.Instance.SpecialButton.SetActive(false);
            Manager.Instance.TransformButton.overrideSprite = Manager.Instance.TransformedSpriteToTransformer;
        }
        else
        {
            LevelManager.Instance.CarTransform.SetActive(false);

            transformInto = TransformType.Transformer;
            Manager.Instance.Giant.SpecialButton.SetActive(false);
            Manager.Instance.SpecialButton.SetActive(false);
            Manager.Instance.Giant.SwapingAttack.SetActive(false);
            Manager.Instance.TransformButton.overrideSprite = Manager.Instance.TransformedSpriteToCar;
        }
        // This object's own AudioSource plays its default clip once for each transformation.
        _source.PlayOneShot(_source.clip);
        StartCoroutine(Tranform());
    }

	// Transform Scaling
	private void Update()
    {
        if (ChangeScale && doscale)
        { 
            switch (transformInto)
            {
                case TransformType.Car:
                    // Lerp with time * deltaTime closes a fraction of the remaining gap on each
                    // frame; time 2 at 60 fps closes about 3% per frame. The scale therefore need
                    // not reach its target within delay, and it is snapped after the wait.
                    transform.localScale = Vector3.Lerp(transform.localScale, Vector3.one * minScale, time * Time.deltaTime);
                    break;
                case TransformType.Transformer:
                    transform.localScale = Vector3.Lerp(transform.localScale, Vector3.one * maxScale, time * Time.deltaTime);
                    break;
            }
        }
    }

	#region Transformation

	// Transformation Begins
	public IEnumerator Tranform()
    {
        // isTransforming stays true for the whole coroutine, including the delay wait.
        GameManager.Instance.isTransforming = true;

        // to determine the use of mega transform based on current level
        if (IsMegaTransform)
        {
            MegaTransformButton.SetActive(LevelManager.Instance.giveIsGiantUse(GameManager.Instance.CurrentLevel));
        }
        else
        {
            MegaTransformButton.SetActive(false);

        }
        // When car to transformer
        if (transformInto == TransformType.Transformer)
        {
            SwapButton.SetActive(false);

            // carTransform refers to the car's Transform itself, so it can still be read after the
            // car is hidden.
            Transform carTransform = TransformedPlayer.transform;

            TransformedPlayer.SetActive(false);

            // The effect object moves onto the car's position and yaw before the animation plays.
            UpdateTransform(carTransform, transform, true);
             
            _animator.Play(CarToTransformer);
            // Handling the tranformation
            // to increment the time between transformations, update the delay from here
            doscale = true;

            yield return new WaitForSeconds(delay);

            // Levels 1 to 3 keep the swap button hidden; later levels show it again.
            if (GameManager.Instance.CurrentLevel == 1 || GameManager.Instance.CurrentLevel == 2 || GameManager.Instance.CurrentLevel == 3)
				SwapButton.SetActive(false);
            else
                SwapButton.SetActive(true);

            doscale = false;


            // The robot is placed where the car was, with yaw only, so any pitch or roll from
            // driving is dropped.
            UpdateTransform(TransformedPlayer.transform, TransformerPlayer.transform, true);

            TransformedPlayer.SetActive(false);
            TransformerPlayer.SetActive(true);

            TransformedControls.SetActive(false);
            TransformerControls.SetActive(true);

            TransformedCamera.SetActive(false);
            TransformerCamera.SetActive(true);

            UpdateManagerEnum(transformInto);

            // No yield follows, so the remaining lines still run in this step even though
            // deactivating this object ends its coroutines.
            gameObject.SetActive(false);

            if (ChangeScale)
            {
                // Snaps to maxScale so the next robot-to-car run lerps down from full size.
                transform.localScale = Vector3.one * maxScale;
            }

            if (IsMegaTransform)
            {
                LevelManager.Instance.CarTransform.SetActive(true);
                Manager.Instance.IsGiant = false;
            }


            if (!IsMegaTransform)
            {
                LevelManager.Instance.CarTransform.SetActive(true);

            }

            // The special button follows the selected player's useSpecial, undoing the hide done
            // in DoTransform.
            Manager.Instance.SpecialButton.SetActive(Manager.Instance.Players[Manager.Instance.PlayerIndex].useSpecial);

            // Both checks read the same usesGiant flag for the current level, so the button ends
            // up active exactly when that flag is true.
            if (LevelManager.Instance.Levels[GameManager.Instance.CurrentLevel - 1].usesGiant)
            {
                MegaTransformButton.SetActive(LevelManager.Instance.giveIsGiantUse(GameManager.Instance.CurrentLevel));

            }
            else
            {
                MegaTransformButton.SetActive(false);
            }

        }
        // When transformer to car
        else
        {
            SwapButton.SetActive(false);
            TransformerPlayer.SetActive(false);
            // Position and yaw are copied after the robot is hidden; its transform stays readable
            // while inactive.
            UpdateTransform(TransformerPlayer.transform, transform, true);
            _animator.Play(TransformerToCar);
            // to increment the time between transformations, update the delay from here
            doscale = true;
            yield return new WaitForSeconds(delay);
            // Only the mega variant marks Manager as giant and keeps the swap button hidden.
            if (!IsMegaTransform)
            {
                if (GameManager.Instance.CurrentLevel == 1 || GameManager.Instance.CurrentLevel == 2 || GameManager.Instance.CurrentLevel == 3)
                    SwapButton.SetActive(false);
                else
                    SwapButton.SetActive(true);


            }
            else
            {
                SwapButton.SetActive(false);

                Manager.Instance.IsGiant = true;
            }



            doscale = false;
            TransformedPlayer.SetActive(true);

            // The car appears at the robot's position and yaw.
            UpdateTransform(TransformerPlayer.transform, TransformedPlayer.transform, true);

            TransformerControls.SetActive(false);
            TransformedControls.SetActive(true);


            TransformerCamera.SetActive(false);
            TransformedCamera.SetActive(true);

			// When the car camera has an RCC_Camera, it is pointed at the new car object.
			if (TransformedCamera.GetComponent<RCC_Camera>())
			{
				TransformedCamera.GetComponent<RCC_Camera>().SetPlayerCar(TransformedPlayer);
			}
			
            UpdateManagerEnum(transformInto);

            gameObject.SetActive(false);

            if (ChangeScale)
            {
                // Snaps to minScale so the next car-to-robot run grows from the small size.
                transform.localScale = Vector3.one * minScale;
            }

            // The mega variant leaves CarTransform hidden after becoming a car.
            if (!IsMegaTransform)
            {
                LevelManager.Instance.CarTransform.SetActive(true);

            }

        }
        // to determine the cooldown for transformer
        GameManager.Instance.isTransforming = false;
    }
    #endregion

    void UpdateTransform(Transform To, Transform From, bool OnlyYRotation)
    {
        From.position = To.position;
        //to make sure the transformed obj is in strattight direction in enabled GameObject
        if (OnlyYRotation)
        {
            // Only yaw is kept: a source at (10, 90, 5) degrees gives (0, 90, 0), so the new form
            // stands upright.
            From.rotation = Quaternion.Euler(new Vector3(0, To.rotation.eulerAngles.y, 0));
        }
        else
            From.rotation = To.rotation;
    }
    void UpdateManagerEnum(TransformType To)
    {
        switch (To)
        {
            case TransformType.Transformer:
                Manager.Instance.SetEnum(TransformType.Transformer);
                break;
            case TransformType.Car:
                Manager.Instance.SetEnum(TransformType.Car);
                break;
        }
    }

    /// <summary>
    /// giantApplied alternates calls: the first applies the giant health boost, the next reverts
    /// it, and so on.
    /// </summary>
    bool giantApplied = false;
    /// <summary>
    /// Hides the transform button, waits five seconds, then calls UpdateInfoOnGiant with the
    /// current giantApplied as revert and flips the flag, so calls alternate between applying and
    /// reverting.
    /// </summary>
    public IEnumerator ReferenceCalling()
    {
        Manager.Instance.TransformButton.gameObject.SetActive(false);
        yield return new WaitForSeconds(5f);

        if (!giantApplied)
        {
            LevelManager.Instance.UpdateInfoOnGiant(giantApplied);
            giantApplied = true;
        }
        else
        {
            LevelManager.Instance.UpdateInfoOnGiant(giantApplied);
            giantApplied = false;
        }
    }
}
