/*
 * Runs a player's three attack modes (Melee, Shoot, Sword), along with their on-screen buttons,
 * animator parameters, hit boxes and damage. OnEnable collects the hit-box colliders and disables
 * them. Start caches components and writes the configured clips into the override controller under
 * enum-name keys. Update turns button input into animator flags and, in Shoot mode, sends damage
 * to Target at fireRate. GroundShootingMode toggles an aiming mode; while it is on, FixedUpdate
 * raycasts to choose Target and LateUpdate bends the upper body and turns the player to the
 * camera. Special attacks hook a damage listener onto the matching hit box and record their number
 * in chacheIndexforSpecial so the next special can remove it.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour {


	/// <summary>
	/// Current attack mode. It is changed only through UpdateEnum, and Update, the UI refresh,
	/// WeaponSwitch and MakeSwordInHand all branch on it.
	/// </summary>
	public AttackType Attack;

	/// <summary>
	/// Member names double as string keys into overrideController, since ToString on Special3 gives
	/// "Special3", so each must match a clip name in that controller.
	/// </summary>
	public enum AnimationName		//Special
	{
		Special1,
		Special2,
		Special3,
		Special4,
		Special5,
		Special6,
		Special7,
		Special8,
		Special9,
		Special10
		
	}

	/// <summary>
	/// These names are also compared with animator state names by GiveIndex(AnimatorStateInfo).
	/// </summary>
	public enum AnimationNameAttack		//Base Attack
	{
		Melee1,
		Melee2,
		MeleeSpecial,
		Sword1,
		Sword2,
		SwordSpecial
		
	}

	/// <summary>
	/// One special attack. The array index is the special number minus one; Type selects the hit
	/// box through GiveIndex, Damage goes to SpecialDamage and Effect is spawned by ActivateEffect.
	/// </summary>
	[System.Serializable]
	public struct AnimationOverride
	{
		public AnimationName ClipName;
		public ColliderType Type;
		public AnimationClip Clip;
		public float Damage;
		public GameObject Effect;
	}

	/// <summary>
	/// Only ClipName and Clip are read in this class. GiveIndex(AnimatorStateInfo) returns an index
	/// into an array of these.
	/// </summary>
	[System.Serializable]
	public struct AnimationOverrideBaseAttack
	{
		public AnimationNameAttack ClipName;
		public ColliderType Type;
		public AnimationClip Clip;
		public float Damage;
	}


	public int EnemyLayer = 10;


	[Header ("Throw Tornado")]
	public GameObject throwableTornado;
	public Transform spawnPoint;


	#region VARIABLES



	#region Sensitivity

	[Header("Sensitivity")]
	public float touchSmoothing = 0.02f;
	public float lerpSmoothing = 0.2f;
	public float minOrbitY = -20f;
	public float maxOrbitY = 80f;
	public float missileRate = 2f;

	/// <summary>
	/// Damage ticks per second in Shoot mode; 5 means one tick every 0.2 s. Start also uses it as
	/// the bullets emission rate.
	/// </summary>
	public float fireRate = 5f;
	public float fireRateSound = 0.2f;

	public float DamageShooting = 30f;

	/// <summary>
	/// Inclusive upper bound for SpecialAttack(); with 3 the special number is 1, 2 or 3, so
	/// SpecialAnimationOverrideController needs at least this many entries.
	/// </summary>
	public int maxSpecialState = 3;


	private bool useSmoothFollow = true;
	#endregion

	#region Shooting Stuff

	[Header("Shooting")]
	public GameObject gunMesh;
	public GameObject crossHair;
	public ParticleSystem muzzle;
	public ParticleSystem bullets;
	public Transform bulletSpawnPoint;
	public GameObject missile;
	[Tooltip("<<< Filter Environment and Enemy Layer Here >>>")]
	public LayerMask layerMask;

	/// <summary>
	/// Changed only by GroundShootingMode. It gates the FixedUpdate raycast, the LateUpdate posing
	/// and the camera easing in Update.
	/// </summary>
	private bool shootingMode;
	/// <summary>
	/// Set while fire is held in Shoot mode, so the release branch stops the effects once rather
	/// than every frame.
	/// </summary>
	private bool groundShooting;

	//Private References
	private ThirdPersonUserControl tpu;
	private ThirdPersonCharacter tpc;
	private Rigidbody rb;
	private CapsuleCollider capsuleCollider;
	private Animator anime;
	private RaycastHit hit;


	private float orbitX;
	private float orbitY;
	private float tempX;
	private float tempY;
	/// <summary>
	/// Earliest Time.time at which the next shooting damage tick may fire.
	/// </summary>
	private float nextFireTime;
	private float nextFireTimeSound;


	private Camera camComponent;
	/// <summary>
	/// Writing rate through this emission module changes the bullets particle system itself.
	/// </summary>
	private ParticleSystem.EmissionModule bulletFireRate;




	#endregion

	#region UI

	[Header("UI")]
	public GameObject fireButton;
	public Sprite SwapSprite;
	public GameObject touchPannal;
	public GameObject stompButton;
	public Button fireModeBtn;
	public GameObject missileButton;
	public GameObject TransformBtn;
	public GameObject[] disableControlles;
	public GameObject jumpBtn;
	public Sprite overRideSprite;
	public GameObject SwapButton;

	#endregion

	#region Character Animation Overide

	[Space(10)]
	public AnimatorOverrideController overrideController;
	[Header("Base Attack Animation")]
	public AnimationOverrideBaseAttack[] BaseAttackAnimationOverrideController;

	#endregion

	#region Weapon Stuff

	public AudioSource Source;
	public AudioClip Clip;
	public AudioClip ShootSound;

	[Header("Special Attack")]

	public AudioClip stompSound;
	public AnimationOverride[] SpecialAnimationOverrideController;


	public GameObject CharacterEffect;
	public Transform CharacterAttachPoint;


	public GameObject CharacterEffect2;
	public Transform CharacterAttachPoint2;

	public Vector3 offset;


	#endregion

	#region Sword Stuff
	private FieldOfView View;

	[Header("Sword Setting")]

	public MeleeWeaponTrail Trail;
	public GameObject Sword;

	#endregion


	#region Camera

	[Header("Shooting Pose Setting")]

	public Transform playerUperBody;
	public Transform playerUperRightArm;
	public Transform playerUperLeftArm;
	public Vector3 uperBodyRotation;
	public Vector3 uperRightArmRotation;
	public Vector3 uperLeftArmRotation;
	public Transform dumyUperRotation;

	[Header("Camera")]
	public Transform mainCam;
	/// <summary>
	/// Element 1 becomes the camera parent in shooting mode, so at least two entries are needed.
	/// </summary>
	public Transform[] camTargetObject;
	public Transform normalCam;
	public float camShakeBackSpeed;

	#endregion




	#endregion


	private bool transforming;

	private AudioSource myAudio;

	[Header("FootStep System")]
	public AudioClip leftFootStep;
	public AudioClip rightFootStep;
	[Header("Hit Boxes")]
	public Collider[] HitBox;

	public HitBoxDamage[] HitBoxDamageCache;

	[Header("Target Stuff")]
	public GameObject Target;

	private int HitBoxNumber;

	private int animationIndex;

	private PlayerController Controller;

	private HitBoxDamage Damage;

	[HideInInspector]
	public int chacheIndexforSpecial;
	[Header ("Sword Equipment")]
	public Transform SpinePosition;
	public Transform HandPosition;
	/// <summary>
	/// Colliders must be gathered before they can be disabled. The UI refresh relies on Attack
	/// already being set.
	/// </summary>
	private void OnEnable()
	{
		transforming = false;

		EnableAllControlles ();

		RetrieveAllCollider ();

		DisableAllCollider ();

		UpdateUIAccordingToType ();

		if (CharacterEffect != null)
			CharacterEffect.SetActive (false);

		if (CharacterEffect2 != null)
			CharacterEffect2.SetActive (false);



		//Initial
		View = GetComponent<FieldOfView> ();

	}
	private void RetrieveAllCollider()
	{
		// Searches only under the first child; with default arguments GetComponentsInChildren
		// skips inactive objects.
		HitBox = transform.GetChild (0).gameObject.GetComponentsInChildren<Collider> ();
		HitBoxDamageCache = transform.GetChild (0).gameObject.GetComponentsInChildren<HitBoxDamage> ();
	}
	private void DisableAllCollider()
	{
		for (int i = 0; i < HitBox.Length; i++) {
			HitBox [i].enabled = false;
		}
	}
	/// <summary>
	/// Returns the first hit box whose Type matches. With no match it returns 0, which callers
	/// cannot tell apart from a match on the first entry.
	/// </summary>
	public int GiveIndex(ColliderType Type)
	{
		for (int i = 0; i < HitBoxDamageCache.Length; i++) {
			if (HitBoxDamageCache [i].Type == Type) {
				return i;
			}
		}
		return 0;
	}
	/// <summary>
	/// Returns the base attack entry whose ClipName equals the state name; for example, state
	/// "Sword2" gives that entry's index. An unmatched state gives 0.
	/// </summary>
	public int GiveIndex(AnimatorStateInfo Info)
	{
		for (int i = 0; i < BaseAttackAnimationOverrideController.Length; i++) {
			if (Info.IsName (BaseAttackAnimationOverrideController [i].ClipName.ToString ())) {
				return i;
			}
		}
		return 0;
	}
	// Use this for initialization
	void Start () {
		//Initial
		tpu = GetComponent<ThirdPersonUserControl> ();
		tpc = GetComponent<ThirdPersonCharacter> ();
		rb = GetComponent<Rigidbody> ();
		capsuleCollider = GetComponent<CapsuleCollider> ();
		anime = GetComponent<Animator> ();
		myAudio = GetComponent<AudioSource> ();
		// The camera must be the first child of mainCam's first child.
		camComponent = mainCam.GetChild (0).GetChild (0).GetComponent<Camera> ();

		if(bullets)
		{
			bulletFireRate = bullets.emission;
	        bulletFireRate.rate = fireRate;
		}


		//Override Animation
		OverrideAnimationSpecial();
		OverrideAnimation();
		fireButton.GetComponent<UnityStandardAssets.CrossPlatformInput.ButtonHandler> ().SetUpState ();
	}
	private void OverrideAnimationSpecial()
	{
		// Each entry replaces the clip mapped to its name, so a later entry with the same ClipName
		// wins.
		foreach (AnimationOverride anim in SpecialAnimationOverrideController) {
			overrideController[anim.ClipName.ToString()] = anim.Clip;
		}
	}
	private void OverrideAnimation()
	{
		foreach (AnimationOverrideBaseAttack anim in BaseAttackAnimationOverrideController) {
			overrideController[anim.ClipName.ToString()] = anim.Clip;
		}
	}
	/// <summary>
	/// Dropdown values 0, 1 and 2 map to Melee, Shoot and Sword; any other value keeps Attack but
	/// still refreshes the UI. Because GroundShootingMode toggles, calling it while shootingMode is
	/// true leaves aiming mode on every change.
	/// </summary>
	public void UpdateEnum (Dropdown drop)
	{
		switch (drop.value) {
		case 0:
			Attack = AttackType.Melee;
			if (shootingMode) {
				GroundShootingMode ();
			}
			break;
		case 1:
			Attack = AttackType.Shoot;
			if (shootingMode) {
				GroundShootingMode ();
			}
			break;
		case 2:
			Attack = AttackType.Sword;
			if (shootingMode) {
				GroundShootingMode ();
			}
			break;
		}
		UpdateUIAccordingToType ();
	}
	/// <summary>
	/// Same as the dropdown version, keyed by the enum itself.
	/// </summary>
	public void UpdateEnum(AttackType drop)
	{
		switch (drop) {
		case AttackType.Melee:
			Attack = AttackType.Melee;
			if (shootingMode) {
				GroundShootingMode ();
			}
			break;
		case AttackType.Shoot:
			Attack = AttackType.Shoot;
			if (shootingMode) {
				GroundShootingMode ();
			}
			break;
		case AttackType.Sword:
			Attack = AttackType.Sword;
			if (shootingMode) {
				GroundShootingMode ();
			}
			break;
		}
		UpdateUIAccordingToType ();
	}
	/// <summary>
	/// Shoot swaps the fire button for fireModeBtn. Melee does not touch the sword here;
	/// WeaponSwitch handles that.
	/// </summary>
	private void UpdateUIAccordingToType()
	{
		switch (Attack) {
		case AttackType.Melee:
			fireModeBtn.gameObject.SetActive (false);
			fireButton.SetActive (true);
			break;
		case AttackType.Shoot:
			fireModeBtn.gameObject.SetActive (true);
			fireButton.SetActive (false);
			if(Sword)
			Sword.SetActive (false);
			break;
		case AttackType.Sword:
			fireModeBtn.gameObject.SetActive (false);
			fireButton.SetActive (true);
			if(Sword)
			Sword.SetActive (true);
			break;
		}
	}
	public void WeaponSwitch()
	{
		// Shoot mode leaves the sword as it is.
		switch (Attack) {
		case AttackType.Melee:
			if(Sword)
			Sword.SetActive (false);
			break;
		case AttackType.Sword:
			if(Sword)
			Sword.SetActive (true);
			break; 
		}
	}
	void Update () {

		if (CrossPlatformInputManager.GetButtonDown ("Special")) {
			SpecialAttack ();
		}
		if (CrossPlatformInputManager.GetButton ("FireBullets")) {
			// Integer Random.Range excludes its upper bound, so "Special" gets a value from 0 to
			// 9.
			int RandomNumber = UnityEngine.Random.Range (0, 10);
			anime.SetInteger ("Special", RandomNumber);
			switch (Attack) {
			case AttackType.Melee:
				anime.SetBool ("Melee", true);
				Manager.Instance.attack = true;
				break;
			case AttackType.Shoot:
				groundShooting = true;
				anime.SetBool ("Shoot", true);

				// Deals DamageShooting fireRate times a second while the button is held, to what
				// the raycast last hit.
				if (Time.time >= nextFireTime) {
					nextFireTime = Time.time + 1f / fireRate;
					GiveDamage (DamageShooting);
				}

				// Plays only when Source is idle, so holding fire repeats the clip back to back
				// instead of stacking copies.
				if (!Source.isPlaying) {
					Source.PlayOneShot (ShootSound);
				}

				bullets.Play ();

				if (muzzle) {
					muzzle.Play ();
				}
				break;
			case AttackType.Sword:
				anime.SetBool ("Sword", true);
				Manager.Instance.attack = true;
				break;
			}
		} else {
			switch(Attack)
			{
			case AttackType.Melee:
				anime.SetBool ("Melee", false);
				break;
			case AttackType.Shoot:

				if (groundShooting) {
					groundShooting = false;
					anime.SetBool ("Shoot", false);

					bullets.Stop ();

					if (muzzle)
						muzzle.Stop ();



					bulletSpawnPoint.GetChild (0).localPosition = Vector3.zero;
				}

				break;
			case AttackType.Sword:
				anime.SetBool ("Sword", false);
				break;
			}
		}

		// Eases the camera back to its parent's origin after a shake. At camShakeBackSpeed 10 and
		// 60 fps, each frame covers about a sixth of the remaining offset.
		if (shootingMode) {
			mainCam.localPosition = new Vector3 (Mathf.Lerp (mainCam.localPosition.x, 0, Time.deltaTime * camShakeBackSpeed),
				Mathf.Lerp (mainCam.localPosition.y, 0, Time.deltaTime * camShakeBackSpeed),
				Mathf.Lerp (mainCam.localPosition.z, 0, Time.deltaTime * camShakeBackSpeed));
		}
	}


	/// <summary>
	/// Time.timeScale is global and slows everything. HideTrail always restores 1, not the earlier
	/// value.
	/// </summary>
	public void ShowTrail(float timeScale)
	{
		Trail.Emit = true;
		Time.timeScale = timeScale;
	}
	public void HideTrail()
	{
		Trail.Emit = false;
		Time.timeScale = 1;
	}
	void FixedUpdate () {

		if (shootingMode) {
			// The ray runs from the gun along the forward axis of the gun's second child, up to
			// 10000 units, and hits only layerMask layers.
			if (Physics.Raycast (gunMesh.transform.position, gunMesh.transform.GetChild (1).forward, out hit, 10000f, layerMask)) {
				Debug.DrawLine (gunMesh.transform.position,hit.point, Color.red);
				bulletSpawnPoint.transform.LookAt (crossHair.transform.position);
				Target = hit.collider.gameObject;
				Vector3 CamForward = mainCam.forward;
				Vector3 PlayerForward = bulletSpawnPoint.transform.forward;
				// Vector3.Angle is 0 to 180, so this test passes when the angle exceeds 80
				// degrees. The spawn point then faces straight ahead locally instead of toward the
				// crosshair.
				if(Mathf.Abs (Vector3.Angle (CamForward, PlayerForward) - 180) < 100)
				{
					bulletSpawnPoint.localEulerAngles = Vector3.zero;
				}
			} else {
				Target = null;
			}
		}


	}
	void LateUpdate()
	{

		if (shootingMode) {
			// The constants cancel, since (80-40)/(40-0) is 1, so z equals the dummy's x angle. A
			// 30 degree pitch gives z 30, and pitch -10 reads as 350, which is the same rotation.
			uperBodyRotation = new Vector3 (uperBodyRotation.x, uperBodyRotation.y, -10 + ((dumyUperRotation.eulerAngles.x - -10) * (80 - 40)) / (40 - 0));
			playerUperBody.localEulerAngles = uperBodyRotation;
			playerUperRightArm.localEulerAngles = uperRightArmRotation;
			playerUperLeftArm.localEulerAngles = uperLeftArmRotation;
			// Runs after posing, so the pitch copied to the dummy here is read on the next frame.
			TouchSwipes ();
		}
	}
	#region METHODS

	/// <summary>
	/// The player's yaw follows the camera's yaw. The camera pitch is stored on the dummy transform
	/// for LateUpdate.
	/// </summary>
	private void TouchSwipes()
	{
		orbitX = mainCam.eulerAngles.y;
		transform.rotation = Quaternion.Euler (0, orbitX, 0);
		orbitY = mainCam.eulerAngles.x;

		dumyUperRotation.eulerAngles = new Vector3 (orbitY, dumyUperRotation.eulerAngles.y, dumyUperRotation.eulerAngles.z);
	}
	private void DisableAllControlles()
	{
		foreach (GameObject btn in disableControlles) {
			btn.SetActive (false);
		}
	}
	private void EnableAllControlles()
	{
		foreach (GameObject btn in disableControlles) {
			btn.SetActive (true);
		}
	}
	/// <summary>
	/// Toggles aiming mode. Entering swaps FollowCamera for SmoothMouseLook and snaps the camera
	/// onto camTargetObject[1]; leaving unparents it, restores follow and zeroes the arm and bullet
	/// rotations.
	/// </summary>
	public void GroundShootingMode()
	{
		if (!shootingMode) {

			fireButton.SetActive (true);
			fireButton.GetComponent<UnityStandardAssets.CrossPlatformInput.ButtonHandler> ().SetUpState ();
			shootingMode = true;

			orbitX = transform.eulerAngles.y;
			orbitY = 0;

			// Cancels any pending Invoke of a method named Enable on this behaviour.
			CancelInvoke ("Enable");

			tpu.takeHorizontalInput = false;

			mainCam.GetComponent<FollowCamera> ().enabled = false;
			mainCam.GetComponent<SmoothMouseLook> ().ResetCam ();
			mainCam.GetComponent<SmoothMouseLook> ().enabled = true;

			mainCam.parent = camTargetObject [1];

			mainCam.localPosition = Vector3.zero;

			mainCam.localRotation = Quaternion.identity;

			anime.SetBool ("Aim", true);
			touchPannal.SetActive (true);

			crossHair.SetActive (true);

			TransformBtn.SetActive (false);
			jumpBtn.SetActive (false);

			fireModeBtn.GetComponent<Image> ().overrideSprite = overRideSprite;

			// The missile button appears only when the stored preference equals 1.
			if (PlayerPrefs.GetInt ("bazokaActivated") == 1) {
				missileButton.SetActive (true);
			}


			gunMesh.SetActive (true);
		} else {

			shootingMode = false;
			tpu.takeHorizontalInput = true;



			// Unparenting keeps the camera's world pose, and FollowCamera moves it from there.
			mainCam.parent = null;

			mainCam.GetComponent<SmoothMouseLook> ().enabled = false;
			mainCam.GetComponent<FollowCamera>().enabled = true;


			anime.SetBool ("Aim", false);
			touchPannal.SetActive (false);

			crossHair.SetActive (false);

			fireButton.SetActive (false);
			fireModeBtn.GetComponent<Image> ().overrideSprite = null;
			missileButton.SetActive (false);

			gunMesh.SetActive (false);

			jumpBtn.SetActive (true);
			TransformBtn.SetActive (true);



			dumyUperRotation.transform.localEulerAngles = Vector3.zero;
			playerUperRightArm.localEulerAngles = Vector3.zero;
			playerUperLeftArm.localEulerAngles = Vector3.zero;

			bullets.transform.localEulerAngles = Vector3.zero;

			fireButton.GetComponent<UnityStandardAssets.CrossPlatformInput.ButtonHandler> ().SetUpState ();
		}
	}
	public void SpecialAttack()
	{
		// Integer Random.Range excludes its upper bound, hence the +1 to include maxSpecialState.
		int Num = UnityEngine.Random.Range (1, maxSpecialState + 1);
		if (chacheIndexforSpecial > 0)
			RemoveAllListenerForSpecial ();
		chacheIndexforSpecial = Num;
		//Set Damage Here
		HitBoxDamageCache [GiveIndex (SpecialAnimationOverrideController [Num-1].Type)].TriggerEnter.AddListener (() => 
			{
				SpecialDamage(SpecialAnimationOverrideController[Num-1].Damage);
			});
		anime.SetInteger ("SpecialBase",Num);
		mainCam.GetComponent<ShakeObject> ().ShakeCamera (0.08f, 0.2f);
	}
	/// <summary>
	/// Spawns the effect of the last chosen special at the player's position plus offset.
	/// </summary>
	public void ActivateEffect()
	{
		if (SpecialAnimationOverrideController [chacheIndexforSpecial - 1].Effect == null)
			return;

		Instantiate (SpecialAnimationOverrideController [chacheIndexforSpecial - 1].Effect, transform.position + offset, transform.rotation);

	}
	public void ActivateCharacterEffect()
	{
		if (CharacterEffect == null)
			return;

		CharacterEffect.SetActive (true);
	}
	public void ActivateCharacterEffect2()
	{
		if (CharacterEffect2 == null)
		{
			return;
		}
		CharacterEffect2.SetActive (true);
	}
	/// <summary>
	/// Same as SpecialAttack() with a caller-chosen one-based number.
	/// </summary>
	public void SpecialAttack(int Num)
	{
		if (chacheIndexforSpecial > 0)
			RemoveAllListenerForSpecial ();
		chacheIndexforSpecial = Num;
		//Set Damage Here
		HitBoxDamageCache [GiveIndex (SpecialAnimationOverrideController [Num-1].Type)].TriggerEnter.AddListener (() => 
			{
				SpecialDamage(SpecialAnimationOverrideController[Num-1].Damage);
			});
		anime.SetInteger ("SpecialBase",Num);
		mainCam.GetComponent<ShakeObject> ().ShakeCamera (0.08f, 0.2f);
	}
	public void RemoveAllListenerForSpecial()
	{
		// Clears every TriggerEnter listener on that hit box, not only the one added by a special.
		HitBoxDamageCache [GiveIndex (SpecialAnimationOverrideController [chacheIndexforSpecial-1].Type)].TriggerEnter.RemoveAllListeners ();
	}
	#region Footstep

	public void LeftFoot()
	{
		myAudio.PlayOneShot (leftFootStep);
	}
	public void RightFoot()
	{
		myAudio.PlayOneShot (rightFootStep);
	}

	#endregion
	public void Hit()
	{

	}
	/// <summary>
	/// With no Target it only prints. DontRequireReceiver lets targets without RecieveDamage ignore
	/// the message.
	/// </summary>
	public void GiveDamage(float Damage)
	{
		print ("Damage" + Damage);
		if (Target) {
			Target.SendMessage ("RecieveDamage", Damage, SendMessageOptions.DontRequireReceiver);
		}
	}
	public void SpecialDamage(float Damage)
	{

		print ("Special Damage" + Damage);
		if (Target) {
			Target.SendMessage ("RecieveDamage", Damage, SendMessageOptions.DontRequireReceiver);
		}
	}
	public void ChangeTimeScale(float value)
	{
		Time.timeScale = value;
	}
	public void MakeSwordInHand()
	{
		// Sword mode parents the sword to the hand and Melee to the spine, both with zero local
		// offset; Shoot leaves it where it is.
		switch (Attack) {
		case AttackType.Sword:	
			Sword.transform.parent = HandPosition;
			Sword.transform.localPosition = Vector3.zero;
			Sword.transform.localRotation = Quaternion.Euler (Vector3.zero);
			break;
		case AttackType.Melee:
			Sword.transform.parent = SpinePosition;
			Sword.transform.localPosition = Vector3.zero;
			Sword.transform.localRotation = Quaternion.Euler (Vector3.zero);
			break;
		}
	}

	public void ThrowTornado(){
		// The spawned prefab must have a Rigidbody. It gets a 100-unit impulse along the player's
		// forward and is destroyed after 5 seconds.
		GameObject tornado = Instantiate (throwableTornado, spawnPoint.position, transform.localRotation);
		tornado.GetComponent<Rigidbody> ().AddForce (transform.forward.normalized * 100, ForceMode.Impulse);
		Destroy (tornado, 5);
	}

	private void OnCollisionEnter(Collision other) {
		if (other.gameObject.CompareTag ("Props")) {
			// Unity rejects a non-convex MeshCollider on a non-kinematic Rigidbody, so the prop is
			// made convex before one is added. It then takes an impulse at its bounds centre and
			// is destroyed after 6 seconds.
			other.gameObject.GetComponent<MeshCollider> ().convex = true;
			other.gameObject.AddComponent<Rigidbody>();
			other.gameObject.GetComponent<Rigidbody>().AddForceAtPosition(transform.forward * 5 , other.gameObject.GetComponent<MeshCollider>().bounds.center, ForceMode.Impulse);
			Destroy (other.gameObject, 6);
		}
	}
	#endregion
}
