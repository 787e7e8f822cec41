/*
 * Constructs level 4's whole object graph in code and wires it as the inspector would. Fill runs
 * the builders in a fixed order because they share state through private fields. BuildPrefabs
 * fills the effect and enemy objects that the fighters and the world use. BuildUi fills the
 * controls, buttons and panels that Fill and BuildFighter read, and BuildWorld runs last because
 * it reads Levels and Health. Build keeps Root inactive throughout, so no component under it wakes
 * before its fields are set.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.Utility;

/// <summary>
/// Builds level 4's scene as the editor's scene holds it: plain objects with the game's components,
/// fields set as the inspector sets them. Everything is built under an inactive root that is then
/// activated, so Awake and OnEnable see their fields filled, as in a loaded scene. Prefabs sit under
/// an inactive parent. Art is a blank placeholder.
/// </summary>
public class LevelScene
{
    /// <summary>
    /// Robots and cars go on PlayerLayer and the enemy prefab on EnemyLayer. EnemyLayer also
    /// becomes each fighter's layerMask (1 &lt;&lt; 9 = 512) and each hit box's LayerNumber.
    /// </summary>
    public const int EnemyLayer = 9, PlayerLayer = 10;

    public GameObject Root, Prefabs;
    public GameManager Game;
    public VALVOBEX_GameController Controller;
    public LevelManager Levels;
    public Manager Manager;
    public HealthManager Health;
    public PlayerController[] Robots = new PlayerController[4];
    public PlayerController GiantRobot;
    public Button TransformButton, SwapButton, GiantButton, SpecialButton, FireModeButton, SwapAttackButton;
    public ButtonHandler FireButton;
    public Dropdown AttackDropdown;
    public CountDown Cooldown;
    public SwapppingBetweenAttacks SwapAttack;
    public EnemiesArea Area;
    public ShootingBehaviour EnemyPrefab;
    public HealthPack Pack;
    public GameObject OutOfBounds, KillZone, HealthBar;
    public CinematicsEnable Cutscene;
    public AudioSource Music;
    public ScreenFader Fader;
    public Fader FadeButton;

    /// <summary>
    /// BuildUi fills these and Fill and BuildFighter read them later, so BuildUi has to run before
    /// any fighter is built or these are still null.
    /// </summary>
    GameObject gameplayUi, robotControls, carControls, giantControls, crossHair, touchPanel, missileButton, jumpButton;
    /// <summary>
    /// BuildPrefabs fills these under the inactive Prefabs object, then they go to Health, the
    /// fighters and their special attacks.
    /// </summary>
    GameObject blast, tornado, specialEffect;

    public static LevelScene Build()
    {
        var scene = new LevelScene();
        scene.Root = new GameObject("Level");
        // With Root inactive, components added beneath it do not run Awake or OnEnable at
        // AddComponent; they run once at the SetActive(true) below, after Fill has set every
        // field.
        scene.Root.SetActive(false);
        scene.Fill();
        scene.Root.SetActive(true);
        return scene;
    }

    /// <summary>
    /// A new GameObject starts active; it is parented first and only then given its own active
    /// flag. Objects made with active false stay off even after Root turns on, and with a null
    /// parent the object is a scene root outside Root.
    /// </summary>
    static GameObject Obj(string name, Transform parent, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent);
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, Transform parent, bool active = true) where T : Component
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    /// <summary>Sets a private [SerializeField] field, as the inspector does.</summary>
    static void Serialized(object target, string field, object value)
    {
        // GetField with Instance | NonPublic looks only at the target's own runtime type, so a
        // private field declared in a base class is not found. A misspelled name returns null, and
        // SetValue then throws.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    static Button ButtonOf(string name, Transform parent, bool active = true)
    {
        GameObject go = Obj(name, parent, active);
        go.AddComponent<Image>();
        return go.AddComponent<Button>();
    }

    void Fill()
    {
        Transform root = Root.transform;
        // Prefabs has no parent, so it is not under Root and stays inactive after Build;
        // everything beneath it stays asleep for the whole session.
        Prefabs = Obj("Prefabs", null, false);
        BuildPrefabs();

        var gm = Obj("GameManager", root);
        Game = gm.AddComponent<GameManager>();
        // GameManager.TaskComplete compares TasksDone with LevelTasks[CurrentLevel - 1], so level
        // 4 reads LevelTasks[3] and the round is won on the third finished task.
        Game.CurrentLevel = 4;
        Game.CurrentPlayer = 1;
        // Level 4's tasks: the cutscene, the enemy wave and the health pack.
        Game.LevelTasks = new[] { 1, 2, 2, 3 };
        Controller = gm.AddComponent<VALVOBEX_GameController>();
        // This has to be set before BuildUi, which stores the level complete and level failed
        // panels on this controller.
        Game.Controller = Controller;
        gm.AddComponent<VALVOBEX_OfferWall>();
        Fader = Add<ScreenFader>("ScreenFader", root);
        FadeButton = Add<Fader>("FadeButton", root);

        // BuildUi runs before the player so that HealthBar, the control groups and the buttons
        // exist when Health, the robots and Manager are wired to them.
        BuildUi(root);

        var player = Obj("Player", root);
        Manager = player.AddComponent<Manager>();
        Health = player.AddComponent<HealthManager>();
        Health.playerHealth = 100f;
        Health.playerHealthSlider = HealthBar.GetComponent<Image>();
        Health.disableControlles = new[] { robotControls, carControls, giantControls };
        Health.blast = blast;
        Health.bulletParticles = new GameObject[0];
        Health.controller = Controller;

        // One PlayerStuff per robot, so Players has four entries indexed like Robots.
        Manager.Players = new PlayerStuff[Robots.Length];
        for (int i = 0; i < Robots.Length; i++)
        {
            // Each robot, its car and the car's camera are created inactive; the car and its
            // camera are siblings of the robot under Player, not its children.
            Robots[i] = BuildFighter("Robot " + (i + 1), player.transform);
            var car = Obj("Car " + (i + 1), player.transform, false);
            // Tagged Player and put on PlayerLayer like the robots, so an enemy looking up an
            // active Player-tagged object finds the car while it is the form in use.
            car.tag = "Player";
            car.layer = PlayerLayer;
            car.AddComponent<Animator>();
            car.AddComponent<MalbersAnimations.Animal>();
            car.AddComponent<MalbersAnimations.MalbersInput>();
            car.AddComponent<Rigidbody>();
            car.AddComponent<CapsuleCollider>();
            var carCamera = Obj("Car " + (i + 1) + " Camera", player.transform, false);
            carCamera.AddComponent<Camera>();
            carCamera.AddComponent<RCC_Camera>();
            // All four robots share the same robot and car control groups; only the forms,
            // cameras, transformation and attack sprite differ per robot.
            Manager.Players[i] = new PlayerStuff
            {
                Player = Robots[i].gameObject,
                Camera = Robots[i].mainCam.gameObject,
                TransformedObject = car,
                TransformedCamera = carCamera,
                PlayerControls = robotControls,
                TransformedControls = carControls,
                TransformScript = BuildTransformation("Robot " + (i + 1) + " Transformation", player.transform, false),
                useSpecial = true,
                Attack = new Sprite { name = "Attack " + (i + 1) }
            };
        }
        GiantRobot = BuildFighter("Giant", player.transform);
        // Only the transformed side is filled here; Player, Camera and PlayerControls stay unset.
        Manager.Giant = new GiantStuff
        {
            TransformedObject = GiantRobot.gameObject,
            TransformedCamera = GiantRobot.mainCam.gameObject,
            TransformedControls = giantControls,
            TransformScript = BuildTransformation("Giant Transformation", player.transform, true),
            SpecialButton = Obj("GiantSpecialButton", gameplayUi.transform, false),
            SwapingAttack = SwapAttackButton.gameObject,
            useSpecial = true,
            useSwapAttack = true
        };
        Manager.SpecialButton = SpecialButton.gameObject;
        // AttackButton is private, so it is set through reflection. Its Image is the fire
        // button's, which SwapAttack also holds as ImageCompAttack.
        Serialized(Manager, "AttackButton", FireButton.GetComponent<Image>());
        Manager.TransformButton = TransformButton.GetComponent<Image>();
        Manager.TransformedSpriteToCar = new Sprite { name = "ToCar" };
        Manager.TransformedSpriteToTransformer = new Sprite { name = "ToRobot" };

        // SwapAttack was built with its button in BuildUi, before the giant existed, so its player
        // and animator are linked only now.
        SwapAttack.Player = GiantRobot;
        SwapAttack.Anim = GiantRobot.GetComponent<Animator>();

        TransformButton.onClick.AddListener(Manager.DoTransform);
        SwapButton.onClick.AddListener(Manager.SwapPlayer);
        GiantButton.onClick.AddListener(Manager.DoGiantTransform);
        SwapAttackButton.onClick.AddListener(SwapAttack.SwapPower);
        FireModeButton.onClick.AddListener(Robots[0].GroundShootingMode);
        // Pressing the special button starts the cooldown timer with 5 seconds.
        SpecialButton.onClick.AddListener(() => Cooldown.StartTimer(5f));

        Levels = Obj("LevelManager", root).AddComponent<LevelManager>();
        // One LevelInfo per level, indexed from zero like GameManager.LevelTasks. The first robot
        // is in every level and the second only where i > 0, so level 1 gets just the first robot.
        Levels.Levels = new LevelManager.LevelInfo[4];
        for (int i = 0; i < 4; i++)
            Levels.Levels[i] = new LevelManager.LevelInfo { LevelName = "Level " + (i + 1), use1stRobot = true, use2ndRobot = i > 0 };
        // Index 3 is level 4, the CurrentLevel set above, and it adds the giant and the fourth
        // robot.
        Levels.Levels[3].usesGiant = true;
        Levels.Levels[3].use4thRobot = true;
        Levels.Reference = Manager;
        Levels.HealthReference = Health;
        Levels.GiantTransform = GiantButton.gameObject;
        Levels.SwapButton = SwapButton.gameObject;
        Levels.CarTransform = TransformButton.gameObject;
        Levels.SwapAttack = SwapAttackButton.gameObject;
        Levels.SpecialAttackGiant = Manager.Giant.SpecialButton;

        // Last, since the health pack's listeners call Health and Levels, both set above.
        BuildWorld(root);
    }

    void BuildPrefabs()
    {
        Transform prefabs = Prefabs.transform;
        // These objects are themselves active, but under the inactive Prefabs parent they never
        // wake.
        blast = Obj("Blast", prefabs);
        blast.AddComponent<ParticleSystem>();
        tornado = Obj("Tornado", prefabs);
        tornado.AddComponent<Rigidbody>();
        specialEffect = Obj("SpecialEffect", prefabs);
        specialEffect.AddComponent<DestroyItself>().time = 2f;

        var enemy = Obj("Enemy", prefabs);
        enemy.layer = EnemyLayer;
        enemy.AddComponent<CapsuleCollider>();
        enemy.AddComponent<WaypointProgressTracker>();
        EnemyPrefab = enemy.AddComponent<ShootingBehaviour>();
        // With FireRate 0.5, ShootingBehaviour.Update sets the next shot 1 / 0.5 = 2 seconds
        // later, so an enemy in range takes 2 health from the player every 2 seconds.
        EnemyPrefab.Damage = 2f;
        EnemyPrefab.FireRate = 0.5f;
        Add<MeshRenderer>("Body", enemy.transform).sharedMaterials = new[] { new Material { name = "robot_body" }, new Material { name = "eyes" } };
        Add<SkinnedMeshRenderer>("Skin", enemy.transform).sharedMaterials = new[] { new Material { name = "body" } };
    }

    void BuildUi(Transform root)
    {
        gameplayUi = Obj("GameplayCanvas", root);
        Transform ui = gameplayUi.transform;
        robotControls = Obj("RobotControls", ui);
        carControls = Obj("CarControls", ui, false);
        giantControls = Obj("GiantControls", ui, false);
        HealthBar = Obj("HealthBar", ui);
        HealthBar.AddComponent<Image>();
        TransformButton = ButtonOf("TransformButton", ui);
        SwapButton = ButtonOf("SwapButton", ui);
        GiantButton = ButtonOf("GiantButton", ui);
        SpecialButton = ButtonOf("SpecialButton", ui);
        FireModeButton = ButtonOf("FireModeButton", ui);
        // The attack swap button starts inactive, and the SwapppingBetweenAttacks component lives
        // on that same object.
        SwapAttackButton = ButtonOf("SwapAttackButton", ui, false);
        SwapAttack = SwapAttackButton.gameObject.AddComponent<SwapppingBetweenAttacks>();
        SwapAttack.ImageComp = SwapAttackButton.GetComponent<Image>();
        SwapAttack.Punch = new Sprite { name = "Punch" };
        SwapAttack.Sword = new Sprite { name = "Sword" };
        SwapAttack.PunchAttack = new Sprite { name = "PunchAttack" };
        SwapAttack.SwordAttack = new Sprite { name = "SwordAttack" };

        var fire = Obj("FireButton", ui);
        SwapAttack.ImageCompAttack = fire.AddComponent<Image>();
        FireButton = fire.AddComponent<ButtonHandler>();
        // ButtonHandler presses and releases this virtual button name through
        // CrossPlatformInputManager when Program calls SetDownState and SetUpState.
        FireButton.Name = "FireBullets";
        AttackDropdown = Add<Dropdown>("AttackDropdown", ui);
        crossHair = Obj("CrossHair", ui, false);
        touchPanel = Obj("TouchPanel", ui, false);
        missileButton = Obj("MissileButton", ui, false);
        jumpButton = Obj("JumpButton", ui);

        Cooldown = Add<CountDown>("SpecialCooldown", ui);
        Cooldown.delay = 0.5f;
        Cooldown.FillImage = Add<Image>("SpecialFill", ui);
        Cooldown.FillImage.enabled = false;
        Cooldown.SpecialButton = SpecialButton;

        // Both panels start inactive under Root, outside the gameplay canvas.
        // VALVOBEX_GameController activates one when the round ends, and Program reads which one
        // is active for its exit code.
        var panels = Obj("Panels", root);
        Controller.LevelCompletePanel = Obj("LevelCompletePanel", panels.transform, false);
        Controller.LevelFailedPanel = Obj("LevelFailedPanel", panels.transform, false);
    }

    /// <summary>A robot (or the giant): hit boxes as its first child, its camera rig and its weapons.</summary>
    PlayerController BuildFighter(string name, Transform parent)
    {
        // Created inactive, so the fighter's components stay asleep after Root turns on until
        // something activates it.
        var go = Obj(name, parent, false);
        go.tag = "Player";
        go.layer = PlayerLayer;
        go.AddComponent<Animator>();
        go.AddComponent<ThirdPersonUserControl>();
        go.AddComponent<ThirdPersonCharacter>();
        go.AddComponent<Rigidbody>();
        go.AddComponent<CapsuleCollider>();
        go.AddComponent<AudioSource>();
        var pc = go.AddComponent<PlayerController>();
        Transform t = go.transform;

        // HitBoxes is the fighter's first child, and RightHand is the first child of HitBoxes.
        // Program reaches the punch hit box through GetChild(0).GetChild(0), so adding children
        // before these changes what it finds.
        var hitBoxes = Obj("HitBoxes", t);
        // These damages match the base attack overrides below: 35 for the right hand and 50 for
        // the sword.
        HitBox("RightHand", ColliderType.RightHand, 35f, hitBoxes.transform);
        HitBox("SwordBlade", ColliderType.Sword, 50f, hitBoxes.transform);

        // The rig is parented to the fighter's parent, not to the fighter, so it does not follow
        // the fighter's transform and is switched on separately. The Camera itself sits two levels
        // down under Pivot.
        var camera = Obj(name + " Camera", parent, false);
        camera.AddComponent<FollowCamera>();
        camera.AddComponent<SmoothMouseLook>().enabled = false;
        camera.AddComponent<ShakeObject>();
        Add<Camera>("Camera", Obj("Pivot", camera.transform).transform);
        // mainCam and normalCam point at the same rig; Fill hands mainCam's object to
        // PlayerStuff.Camera or to GiantStuff.TransformedCamera.
        pc.mainCam = camera.transform;
        pc.normalCam = camera.transform;
        pc.camTargetObject = new[] { Obj("CameraTarget", t).transform, Obj("AimTarget", t).transform };

        pc.gunMesh = Obj("Gun", t, false);
        Obj("Grip", pc.gunMesh.transform);
        Obj("Barrel", pc.gunMesh.transform);
        pc.muzzle = Add<ParticleSystem>("Muzzle", pc.gunMesh.transform);
        pc.bullets = Add<ParticleSystem>("Bullets", t);
        pc.bulletSpawnPoint = Obj("BulletSpawnPoint", t).transform;
        Obj("Bullet", pc.bulletSpawnPoint);
        // 1 << 9 = 512, a mask holding only the enemy layer.
        pc.layerMask = 1 << EnemyLayer;
        pc.crossHair = crossHair;
        // Every fighter shares these UI objects, so they must already exist from BuildUi.
        pc.fireButton = FireButton.gameObject;
        pc.touchPannal = touchPanel;
        pc.fireModeBtn = FireModeButton;
        pc.missileButton = missileButton;
        pc.TransformBtn = TransformButton.gameObject;
        pc.jumpBtn = jumpButton;
        pc.SwapButton = SwapButton.gameObject;
        pc.disableControlles = new[] { jumpButton };
        pc.overRideSprite = new Sprite { name = "ShootMode" };

        pc.overrideController = new AnimatorOverrideController();
        pc.BaseAttackAnimationOverrideController = new[]
        {
            new PlayerController.AnimationOverrideBaseAttack { ClipName = PlayerController.AnimationNameAttack.Melee1, Type = ColliderType.RightHand, Clip = new AnimationClip(), Damage = 35f },
            new PlayerController.AnimationOverrideBaseAttack { ClipName = PlayerController.AnimationNameAttack.Sword1, Type = ColliderType.Sword, Clip = new AnimationClip(), Damage = 50f }
        };
        // One special per maxSpecialState, with index i cast to AnimationName. i = 1 strikes with
        // the sword and the others with the right hand. Damage is 60 + 10i, so 60, 70 and 80 for i
        // = 0, 1 and 2, and only i = 0 carries the special effect.
        pc.SpecialAnimationOverrideController = new PlayerController.AnimationOverride[pc.maxSpecialState];
        for (int i = 0; i < pc.maxSpecialState; i++)
            pc.SpecialAnimationOverrideController[i] = new PlayerController.AnimationOverride
            {
                ClipName = (PlayerController.AnimationName)i,
                Type = i == 1 ? ColliderType.Sword : ColliderType.RightHand,
                Clip = new AnimationClip(),
                Damage = 60f + 10f * i,
                Effect = i == 0 ? specialEffect : null
            };
        pc.Source = go.GetComponent<AudioSource>();
        pc.ShootSound = new AudioClip { name = "Shoot" };
        pc.leftFootStep = new AudioClip { name = "LeftFoot" };
        pc.rightFootStep = new AudioClip { name = "RightFoot" };
        // The tornado comes from BuildPrefabs, which is why prefabs are built before any fighter.
        pc.throwableTornado = tornado;
        pc.spawnPoint = Obj("TornadoSpawn", t).transform;
        pc.CharacterEffect = Obj("Aura", t);
        pc.CharacterEffect2 = Obj("Aura2", t);

        pc.SpinePosition = Obj("Spine", t).transform;
        pc.HandPosition = Obj("Hand", t).transform;
        // The sword starts hidden under the spine point and carries its trail component.
        pc.Sword = Obj("Sword", pc.SpinePosition, false);
        pc.Trail = pc.Sword.AddComponent<MeleeWeaponTrail>();
        pc.playerUperBody = Obj("UpperBody", t).transform;
        pc.playerUperRightArm = Obj("RightArm", pc.playerUperBody).transform;
        pc.playerUperLeftArm = Obj("LeftArm", pc.playerUperBody).transform;
        pc.dumyUperRotation = Obj("UpperRotation", t).transform;
        return pc;
    }

    void HitBox(string name, ColliderType type, float damage, Transform parent)
    {
        var go = Obj(name, parent);
        go.AddComponent<SphereCollider>();
        var box = go.AddComponent<HitBoxDamage>();
        box.Type = type;
        box.DamageAmount = damage;
        box.LayerNumber = EnemyLayer;
        // A fresh empty event, so TriggerEnter has no listeners but is not null.
        box.TriggerEnter = new UnityEngine.Events.UnityEvent();
        box.Particle = Obj("HitParticle", go.transform, false);
        box.Particle.AddComponent<ParticleSystem>();
        box.Particle.AddComponent<AudioSource>().clip = new AudioClip { name = "Hit" };
        box.Particle.AddComponent<DisableAfterTime>();
    }

    Transformation BuildTransformation(string name, Transform parent, bool mega)
    {
        // Created inactive like the forms it plays between; two of its fields are private and are
        // set through Serialized.
        var go = Obj(name, parent, false);
        go.AddComponent<Animator>();
        go.AddComponent<AudioSource>().clip = new AudioClip { name = "TransformSound" };
        var transformation = go.AddComponent<Transformation>();
        transformation.SwapButton = SwapButton.gameObject;
        Serialized(transformation, "MegaTransformButton", GiantButton.gameObject);
        // True only for the giant's transformation; each robot's gets false.
        Serialized(transformation, "IsMegaTransform", mega);
        return transformation;
    }

    void BuildWorld(Transform root)
    {
        var area = Obj("EnemiesArea", root);
        // The area sits 50 units along z; Program places the robot at this position before sending
        // the trigger.
        area.transform.position = new Vector3(0, 0, 50);
        Area = area.AddComponent<EnemiesArea>();
        area.GetComponent<SphereCollider>().radius = 10f;
        area.AddComponent<bl_MiniMapItem>();
        Area.enemiesInThisArea = new List<ShootingBehaviour>();
        // Three spawn points at x = -5 + 5i, that is -5, 0 and 5, all at z 55. Each lies about 5
        // to 7 units from the area's centre, inside its 10 radius.
        Area.secondarySpawnPoints = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            Area.secondarySpawnPoints[i] = Obj("SpawnPoint " + (i + 1), root).transform;
            Area.secondarySpawnPoints[i].position = new Vector3(-5 + 5 * i, 0, 55);
        }
        var texture = new Material { name = "EnemyPaint", mainTexture = new Texture { name = "Camouflage" } };
        // A single enemy kind, taken from the inactive prefab, with one material.
        Area.enemyPrefabs = new[] { new EnemiesArea.Enemy { EnemyPrefab = EnemyPrefab.gameObject, Textures = new[] { texture } } };
        Area.circuit = Add<WaypointCircuit>("Circuit", root);
        Area.Particle = Obj("SpawnParticle", Prefabs.transform);
        Area.Particle.AddComponent<ParticleSystem>();
        Area.Particle.AddComponent<DestroyItself>().time = 1f;

        Pack = Obj("HealthPack", root).AddComponent<HealthPack>();
        Pack.gameObject.AddComponent<SphereCollider>();
        Pack.Event = new UnityEngine.Events.UnityEvent();
        // Listeners run in the order added: the player gains 25 health first, and then
        // LevelManager is told a task is complete.
        Pack.Event.AddListener(() => Health.IncreaseHealth(25f));
        Pack.Event.AddListener(Levels.TaskComplete);

        OutOfBounds = Obj("OutOfBounds", root);
        OutOfBounds.AddComponent<SphereCollider>();
        OutOfBounds.AddComponent<LevelFailedOutOfBoundry>();
        KillZone = Obj("KillZone", root);
        KillZone.AddComponent<SphereCollider>();
        KillZone.AddComponent<Destroy>();
        Add<ITSspawnerFollow>("TrafficSpawner", root);

        Music = Add<AudioSource>("Music", root);
        Music.Play();
        var cutsceneCanvas = Obj("CutsceneCanvas", root, false);
        // Created inactive and filled, then switched on at the end. With Root still inactive, its
        // OnEnable runs only when Build activates Root, by which time gameplayUi, Music and the
        // cutscene canvas are assigned.
        Cutscene = Obj("Cutscene", root, false).AddComponent<CinematicsEnable>();
        Cutscene.DeactiveOnEnable = new[] { gameplayUi };
        Cutscene.ActiveOnDisable = new[] { gameplayUi };
        Cutscene.Gameplay = Music;
        Cutscene.Canvas = cutsceneCanvas;
        Cutscene.gameObject.SetActive(true);
    }
}
