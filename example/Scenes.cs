// The example's scene builders: they create the objects that the main-menu scene and a level scene
// hold, wired as a scene wires them, with blank placeholders for the art. Like a scene load, a
// builder wires its objects while they are inactive, then activates them.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Scene
{
    public readonly GameObject Root;
    readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();

    protected Scene(string name)
    {
        Root = new GameObject(name);
        Root.SetActive(false);
    }

    public GameObject this[string name] => objects[name];

    protected GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true, string tag = null)
    {
        var made = new GameObject(name);
        made.transform.parent = (parent ?? Root).transform;
        made.transform.localPosition = new Vector3(x, y, z);
        if (tag != null) made.tag = tag;
        made.SetActive(active);
        return objects[name] = made;
    }

    protected T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() =>
        Make(name, parent, active: active).AddComponent<T>();

    protected static BoxCollider Box(GameObject owner, float size, bool isTrigger = true, float centerY = 1)
    {
        var box = owner.AddComponent<BoxCollider>();
        box.size = new Vector3(size, size, size);
        box.center = new Vector3(0, centerY, 0);
        box.isTrigger = isTrigger;
        return box;
    }

    protected static Sprite Art(string name) => new Sprite { name = name };

    // As the scene loads: Awake and OnEnable run with every field set.
    protected void Load() => Root.SetActive(true);
}

public class MenuScene : Scene
{
    public readonly MainMenuScript Menu;
    public readonly IApPurchaseHandler Purchases;

    public MenuScene() : base("MainMenu")
    {
        Menu = Add<MainMenuScript>("MainMenuCamera");
        Menu.mainMenu_Camera = Menu.gameObject.AddComponent<Camera>();
        Menu.audionSource = Menu.gameObject.AddComponent<AudioSource>();
        var canvas = Make("Canvas");
        Menu.MM_UI = Make("MM_UI", canvas);
        Menu.LS_UI = Make("LS_UI", canvas, active: false);
        Menu.ExitDialogue = Make("ExitDialogue", canvas);
        Menu.objectToDisable = Make("MenuEnvironment");
        Menu.removeads_Button = Make("RemoveAdsButton", Menu.MM_UI);
        Menu.objectiveBar = Add<Image>("ObjectiveBar", Menu.MM_UI);
        Menu.mainMenuObjective_Text = Add<Text>("ObjectiveText", Menu.MM_UI, active: false);
        Menu.objectiveNext_Button = Make("NextButton", Menu.MM_UI, active: false);
        Purchases = Add<IApPurchaseHandler>("PurchaseHandler");
        Purchases.removeAd_MM_Button = Menu.removeads_Button;
        Purchases.UnlimitedBullets_Button = Make("UnlimitedBulletsButton", Menu.MM_UI);
        Load();
    }
}

public class LevelScene : Scene
{
    // The level's places, each a trigger of that tag, 10 m apart along x from the player's start.
    public static readonly string[] Places = { "visibilty", "securitycard", "cardcode", "doorcrack", "doorhacking", "securityhacking",
        "datatransfering", "cameradisable", "filesteal", "bombdiffusion", "elevator", "elevator2", "complete", "prison", "stopfiring",
        "JumpOver", "ClimbUp", "StepUp", "EnterLadderBottom", "EnterLadderTop" };

    public readonly TPS Tps;
    public readonly FPS Fps;
    public readonly GameOverScript GameOver;
    public readonly IApPurchaseHandler Purchases;
    public readonly Enemy AlertEnemy, ShootEnemy;
    readonly GameObject canvas, sounds;

    public LevelScene(int levelNo) : base("Level" + levelNo)
    {
        GameConstants.LevelNo = levelNo;
        canvas = Make("Canvas");
        canvas.AddComponent<RectTransform>().sizeDelta = new Vector2(Screen.width, Screen.height);
        sounds = Make("Sounds");
        Make("FireTimer", tag: "fireTimer").AddComponent<Timer>();

        // The third-person player: TPS on the root, its collider two levels below.
        var player = Make("Player");
        player.AddComponent<Rigidbody>().isKinematic = true;
        Tps = player.AddComponent<TPS>();
        var body = Make("PlayerBody", player);
        Box(Make("PlayerCollider", body, y: 1, tag: "Player"), 2, false, 0);
        var tpsCamera = Make("TPSCamera", player, y: 2, z: -4);
        tpsCamera.AddComponent<Camera>();
        tpsCamera.AddComponent<PostprocessStarter>();
        var tpsWeapons = Add<WeaponSelectionScript>("TPSWeapons", body);
        tpsWeapons.weapons = new[] { "m1911", "mp5", "m200" }.Select(n => Make(n, tpsWeapons.gameObject, active: n == "m1911")).ToArray();
        Tps.tps_Player = player;
        Tps.tpsCamera = tpsCamera;
        Tps.weaponSelectionScript = tpsWeapons;

        // The first-person rig, off until the view switches.
        var rig = Make("FPSPlayerParent", active: false);
        Fps = rig.AddComponent<FPS>();
        var fpsBody = Make("FPSPlayer", rig);
        Fps.fpsPlayer = fpsBody.AddComponent<FPSPlayer>();
        // The camera stands beside the body, not under it: the kit keeps it on the body.
        var fpsCameraRoot = Make("FPSPlayerCamera", rig, y: 0.8f);
        Fps.fpsPlayer.cameraObject = fpsCameraRoot;
        Fps.fpsPlayer.cameraHeight = 0.8f;
        Fps.fpsCamera = Add<Camera>("FPSCamera", fpsCameraRoot);
        Fps.fpsCamera.gameObject.AddComponent<PostprocessStarter>();
        var weapons = Add<PlayerWeapons>("Weapons", Fps.fpsCamera.gameObject);
        weapons.weaponOrder = new[] { "Unarmed", "M1911", "MP5", "M200" }.Select(n => Add<WeaponBehavior>(n, weapons.gameObject).gameObject).ToArray();
        Tps.fps_Player_Parent = Fps.fps_Player = rig;
        Tps.fps_Player = fpsBody;
        Tps.fps_Player_camera = Fps.fps_Player_camera = fpsCameraRoot;
        Tps.playerWeaponScript = Fps.playerWeapon = weapons;
        Fps.tps_Player = player;
        Fps.tpsCamera = tpsCamera.GetComponent<Camera>();
        Fps.weaponSelectionScript = tpsWeapons;
        Fps.maxHealth = Fps.currentHealth = 3;
        Fps.playerAudioSource_Component = Sound("PlayerDeath");

        // The screens and the level's scripts found by name.
        GameOver = Add<GameOverScript>("GameOverScript");
        GameOver.missionFailed_UI = Make("MissionFailed", canvas, active: false);
        GameOver.missionComplete_UI = Make("MissionComplete", canvas, active: false);
        var gamePlay = Add<GamePlayScript>("GamePlayScript");
        gamePlay.fps = Fps;
        gamePlay.playerWeapons = weapons;
        Tps.gameOverScript = Fps.gameOverScript = GameOver;
        Fps.gamePlayScript = gamePlay;
        Purchases = Add<IApPurchaseHandler>("PurchaseHandler");
        Purchases.gamePlayScript = gamePlay;
        Purchases.removeAd_GO_Button = Make("RemoveAdGOButton", GameOver.missionFailed_UI);

        BuildInterface();
        Purchases.UnlimitedBullets_Button = Make("UnlimitedBulletsButton", Tps.tps_UI);
        BuildLock();
        BuildPlaces();
        AlertEnemy = BuildEnemy("AlertEnemy", -20, Enemy.EnemyCategory.alert, Enemy.EnemyType.walking);
        ShootEnemy = BuildEnemy("ShootEnemy", 20, Enemy.EnemyCategory.shoot, Enemy.EnemyType.firing);
        BuildProps();
        Load();
    }

    AudioSource Sound(string name) => Add<AudioSource>(name + "Sound", sounds);

    T MiniGame<T>(string panel) where T : ProgressMiniGame, new()
    {
        var game = Add<T>(panel, canvas);
        game.myTps = Tps;
        game.progressBar = Add<Image>(panel + ".Bar", game.gameObject);
        typeof(TPS).GetField(panel).SetValue(Tps, game.gameObject);
        return game;
    }

    void BuildInterface()
    {
        var tpsUi = Tps.tps_UI = Fps.tps_UI = Make("TPS_UI", canvas);
        foreach (var button in new[] { "crouch_Button", "stand_Button", "action_Button", "door_Button", "hackDoorButton", "securityHacking_Button",
            "dataTransfer_Button", "cameraDisable_Button", "fileSteal_Button", "passCode_Button", "bombDeffused_Button" })
            typeof(TPS).GetField(button).SetValue(Tps, Make(button, tpsUi, active: button != "stand_Button"));
        Tps.weaponSelectionScript.weaponSelection_Button = Make("WeaponSelectionButton", tpsUi);
        var hints = Fps.buttonHintScript = Tps.buttonHint_Script = Add<ButtonsHintScript>("ButtonsHint", canvas);
        hints.hintButton = Make("HintButton", tpsUi);
        Tps.visibilityBg_Image = Add<Image>("VisibilityBackground", tpsUi);
        Tps.whiteProgressBar_Image = Add<Image>("VisibilityBar", tpsUi);
        Tps.visibilityText = Add<Text>("VisibilityText", tpsUi);
        Tps.greenBgBar_Sprite = Art("GreenBar");
        Tps.redBgBar_Sprite = Art("RedBar");
        Tps.targetPointing_Arrow = Make("TargetArrow", tpsUi).transform;
        Tps.distance_Text = Add<Text>("DistanceText", Add<Image>("DistanceBackground", tpsUi).gameObject);
        Tps.targetDirection = Add<RectTransform>("TargetDirection", tpsUi).transform;
        Tps.diirectionDistanceText = Add<Text>("DirectionDistanceText", tpsUi);
        Tps.passCodeBar = Make("PassCodeBar", tpsUi);
        Tps.passCodeBar_Text = Enumerable.Range(0, 4).Select(i => Add<Text>("PassCodeDigit" + i, Tps.passCodeBar)).ToArray();
        Tps.button = Sound("Button");
        Tps.stayInvisible_Clip = Sound("StayInvisible");
        Tps.cardCollect_Sound = Sound("CardCollect");

        var fpsUi = Tps.fps_UI = Fps.fps_UI = Make("FPS_UI", canvas, active: false);
        Fps.crossheir = Add<Image>("Crosshair", fpsUi);
        Fps.crossheir.transform.position = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
        Fps.whiteCrossheir = Art("WhiteCrosshair");
        Fps.redCrossheir = Art("RedCrosshair");
        Fps.bloodDemage_Sprite = Add<Image>("BloodImage", fpsUi, active: false);
        Fps.currentBulletsLeft = Add<Text>("BulletsLeft", fpsUi);

        Tps.securityDoor_Script = MiniGame<SecurityDoor>("securityDoorHacking_UI");
        Tps.securityHacking_Script = MiniGame<SecurityHacking>("securityHacking_UI");
        Tps.dataTransfer_Script = MiniGame<DataTransferScript>("dataTransfer_UI");
        Tps.cameraDisableScript = MiniGame<CameraDisbleScript>("cameraDisable_UI");
        Tps.stealingFiles_Script = MiniGame<StealingFile>("fileStealing_UI");
        Tps.bombDiffusion_Script = MiniGame<BombDiffusionScript>("bombDeffused_UI");
        var keypad = Tps.passCodeDoor_Script = Add<PassCodeSecurityDoor>("securityPassCode_UI", canvas);
        Tps.securityPassCode_UI = keypad.gameObject;
        keypad.myTps = Tps;
        keypad.pressedNumber_Text = Enumerable.Range(0, 4).Select(i => Add<Text>("KeypadDigit" + i, keypad.gameObject)).ToArray();
        keypad.wrongDialog = Make("WrongDialog", keypad.gameObject);
        keypad.buttonClick = Sound("Keypad");
        keypad.DoorOpenSound = Sound("DoorOpen");
    }

    void BuildLock()
    {
        var lockObject = Tps.lockMainObject = Make("LockMainObject", active: false);
        var pins = Tps.lockPinScript = lockObject.AddComponent<LockPinScript>();
        pins.pins = Enumerable.Range(0, 3).Select(i => Make("Pin" + i, lockObject, x: i).transform).ToArray();
        pins.boltAnim = Add<Animator>("Bolt", lockObject);
        pins.boltAnim.enabled = false;
        Tps.difficultyManagerScript = lockObject.AddComponent<DifficultyManagerScript>();
        Tps.difficultyManagerScript.lockPinScript = pins;
        Tps.lockCamera = Make("LockCamera", active: false);
        Tps.lockMainCanvas = Make("LockMainCanvas", active: false);
        var pick = Tps.pinHitScript = Add<PinHitScript>("Pick", Tps.lockMainCanvas);
        pick.myTps = Tps;
        pick.lockPinScript = pins;
        pick.anim = pick.gameObject.AddComponent<Animator>();
    }

    void BuildPlaces()
    {
        for (var i = 0; i < Places.Length; i++)
        {
            var tag = Places[i];
            var place = Make(tag, x: 10 * (i + 1), tag: tag);
            Box(place, 2, !tag.StartsWith("EnterLadder"));
            // A door place holds an indicator and a door: the hacked door is child 0, the others child 1.
            if (tag != "cardcode" && tag != "doorcrack" && tag != "doorhacking") continue;
            Make(tag + ".Child0", place);
            Make(tag + ".Child1", place);
            if (tag != "doorhacking") place.AddComponent<DoorCracking>().currentDoor = this[tag + ".Child1"];
        }
        var bomb = this["bombdiffusion"].AddComponent<BoomDisposal>();
        bomb.greenSprite = Make("BombGreenSprite", bomb.gameObject, active: false);
        var elevator = Tps.elevatorWorking_Script = Add<ElevatorWorking>("ElevatorWorking");
        elevator.myTps = Tps;
        elevator.newSpawnPoint = Make("SpawnPoint", z: -20);
        elevator.newSpawnPoint.transform.eulerAngles = new Vector3(0, 180, 0);
        elevator.elevatorBlack_Image = Add<Image>("ElevatorBlack", canvas);

        // Each level's arrow targets and parts, the first part shown; each level's final destination, hidden.
        for (var n = 1; n <= 10; n++)
        {
            typeof(TPS).GetField("ArrowTargetLevel_" + n).SetValue(Tps, Enumerable.Range(0, 4).Select(i => Make($"Target{n}.{i}", x: 5 + 10 * i, z: 20)).ToArray());
            typeof(TPS).GetField($"level{n}Parts").SetValue(Tps, Enumerable.Range(0, 4).Select(i => Make($"Part{n}.{i}", active: i == 0)).ToArray());
        }
        Tps.finalDestinations = Enumerable.Range(1, 10).Select(n =>
        {
            var final = Add<FinalDestination>("FinalDestination" + n, active: false);
            Box(final.gameObject, 2);
            final.transform.localPosition = new Vector3(0, 0, -40);
            final.gameOverScript = GameOver;
            final.destinationStay_Object = Make("DestinationStay" + n, final.gameObject, active: false);
            final.finalDestinationCamera = Make("FinalCamera" + n, final.gameObject, y: 10);
            return final.gameObject;
        }).ToArray();

        // A car that an enemy drives off in, once it reaches the car's door.
        var car = Make("Car", x: -40, z: 40);
        Box(car, 2, false).enabled = false;
        var carMover = car.AddComponent<hoMove>();
        carMover.moving = false;
        carMover.waypoints = new[] { Make("CarWaypoint", x: -40, z: 80).transform };
        Box(Make("CarDoor", car, x: 3), 1).gameObject.AddComponent<EnemyEnteranceDetection>().parentCar = car;
    }

    Enemy BuildEnemy(string name, float x, Enemy.EnemyCategory category, Enemy.EnemyType type)
    {
        var root = Make(name, x: x, z: 40);
        root.AddComponent<Rigidbody>().isKinematic = true;
        var enemy = root.AddComponent<Enemy>();
        enemy.enemyAnimator_Component = root.AddComponent<Animator>();
        root.AddComponent<AudioSource>();
        enemy.player = Tps.transform;
        enemy.maxHealth = 100;
        enemy.enemyCategory = category;
        enemy.enemyType = type;
        enemy.bodyCollider = HitPart(name + ".Body", enemy, 1.6f, 0.8f, EnemyColliderDetection.EnemyColliderPart.body);
        enemy.headCollider = HitPart(name + ".Head", enemy, 0.4f, 1.9f, EnemyColliderDetection.EnemyColliderPart.head);
        Make(name + ".Eye", root, y: 1.9f).AddComponent<EnemyRayCast>();
        enemy.playerDetectionCollider = Make(name + ".Detection", root);
        Box(enemy.playerDetectionCollider, 3);
        enemy.passcode = Make(name + ".Passcode", root, active: false);
        var mover = root.AddComponent<hoMove>();
        if (type == Enemy.EnemyType.walking) mover.waypoints = new[] { Make(name + ".Waypoint0", x: x, z: 40).transform, Make(name + ".Waypoint1", x: x, z: 46).transform };
        var firing = root.AddComponent<EnemyFiring>();
        firing.prefab_fireEffect = Make(name + ".FireEffect", root, y: 1.5f);
        firing.prefab_fireEffect.AddComponent<ParticleSystem>();
        firing.fireAudio = Add<AudioSource>(name + ".FireAudio", root).gameObject;
        return enemy;
    }

    GameObject HitPart(string name, Enemy enemy, float size, float y, EnemyColliderDetection.EnemyColliderPart part)
    {
        var hitPart = Make(name, enemy.gameObject, y: y);
        Box(hitPart, size, false, 0);
        var detection = hitPart.AddComponent<EnemyColliderDetection>();
        detection.enemyScript = enemy;
        detection.enemyColliderPart = part;
        hitPart.AddComponent<isShot>();
        return hitPart;
    }

    void BuildProps()
    {
        var arrow = Add<ArrowAnimation>("ArrowProp");
        arrow.Arrow1_Texture = new Texture { name = "Arrow1" };
        arrow.Arrow2_Texture = new Texture { name = "Arrow2" };
        arrow.Arrow_Material = new Material();
        Add<DestinationPointRotaion>("DestinationGlobe").destinationPoint_Materials = new[] { new Material(), new Material(), new Material() };
        Make("FlickeringBulb", Add<LightFlickering>("FlickeringLight").gameObject);
        var lift = Add<MovingElevator>("MovingElevator");
        lift.transform.localPosition = new Vector3(0, 0, -100);
        lift.pointB = Make("MovingElevatorPointB", y: -5, z: -100).transform;
        var platform = Add<MovingPlatform>("MovingPlatform");
        platform.transform.localPosition = new Vector3(20, 0, -100);
        platform.pointA = Make("MovingPlatformPointA", x: 20, z: -105).transform;
        platform.pointB = Make("MovingPlatformPointB", x: 20, z: -95).transform;
    }

    // The player walks onto a place (or any object) and one frame passes.
    public void Walk(string place)
    {
        Tps.transform.position = this[place].transform.position;
        Engine.Step();
    }
}
