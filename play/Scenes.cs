/*
 * Builds both scenes in code. Each builder creates named objects with Make and Label, adds the
 * game's scripts and fills their fields with the objects they drive. While a builder runs,
 * SetActive wakes nothing; Engine.Load wakes the active trees afterwards, so every field is set
 * before any script code runs. Objects made inactive, such as popups, panels and the whole
 * DogWorld, get no Awake, OnEnable, Start or Update until a script activates them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The two scenes, built in code with the wiring a Unity scene would hold. Empty objects stand for the art.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Registration order fixes the indexes used by LoadLevel(int) and loadedLevel: New_Menu is 0
    /// and New_GamePlay is 1, and registering again keeps them.
    /// </summary>
    public static void Register()
    {
        Engine.Register("New_Menu", Menu);
        Engine.Register("New_GamePlay", GamePlay);
    }

    public static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        // Every object gets a RectTransform, so UI and world objects are built alike.
        var go = new GameObject(name, typeof(RectTransform));
        // The parent is set before SetActive, so the activity check sees the final hierarchy.
        go.transform.parent = parent?.transform;
        go.SetActive(active);
        return go;
    }

    public static Text Label(string name, GameObject parent, string text = "")
    {
        var label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static GameObject[] Row(string prefix, GameObject parent, int count)
    {
        // Names count from prefix0, e.g. Row("Player", parent, 5) gives Player0 to Player4, all
        // inactive.
        return Enumerable.Range(0, count).Select(i => Make(prefix + i, parent, false)).ToArray();
    }

    static void Menu()
    {
        var zero = new Vector2(0, 0);
        var menuObject = Make("MenuObject");
        var menu = Make("Menu");
        // Zero scale keeps these objects active while Show prints them with scale 0. The Vector2
        // converts to a Vector3 with z 0, so the z scale is 0 as well.
        Make("RatePopup").transform.localScale = zero;
        Make("DailyBonus").transform.localScale = zero;
        // Betting stays active but starts offset to y -800.
        Make("Betting").transform.localPosition = new Vector2(0, -800);
        var level = Make("LevelSelection").AddComponent<LevelSelection_Scriptupdate>();
        level.menuObj = menuObject;
        level.Menu = menu;
        // These panels start inactive, so nothing on them wakes until a script turns them on.
        level.Tourni = Make("TournamentPanel", null, false);
        level.buyCoin = Make("BuyCoin", null, false);
        level.menubuyCoin = Make("MenuBuyCoin", null, false);
        level.failCoin = Make("FailCoin", null, false);
        Make("failvideo").transform.localScale = zero;
        Make("congo").transform.localScale = zero;

        var dogSelection = Make("DogSelection", null, false);
        level.DogSelection = dogSelection;
        // MainMenu_Script lives on Menu itself and is given DogSelection through its BIKESelection
        // field.
        var main = menu.AddComponent<MainMenu_Script>();
        main.BIKESelection = dogSelection;
        main.Menu = menu;
        main.MenuObject = menuObject;

        var select = dogSelection.AddComponent<PlayerSelection_Script>();
        select.dogSelection = dogSelection;
        select.buyButton = Make("BuyButton", dogSelection);
        select.playButton = Make("PlayButton", dogSelection);
        select.videobutton = Make("VideoButton", dogSelection);
        select.headingText = Label("DogName", dogSelection, "Belgium Shepherd ");
        select.infoText = Label("Speed", dogSelection, "Speed  :  Medium");
        select.BIKEPriceDisplayText = Label("Price", dogSelection, "Free");
        select.totalScore = Label("Coins", dogSelection);
        select.fast = Make("Fast", dogSelection);
        select.faster = Make("Faster", dogSelection, false);
        select.fastes = Make("Fastes", dogSelection, false);
        select.fastest = Make("Fastest", dogSelection, false);
        select.fastestz = Make("Fastestz", dogSelection, false);
        var dogAnimation = Make("dogAnimation");
        // The five dog models keep this order in BIKEMeshObjs, all inactive under dogAnimation.
        select.BIKEMeshObjs = new[] { "Shepherd", "Chart", "Dalmatian", "Dobermman", "EagleEyed" }.Select(name => Make(name, dogAnimation, false)).ToArray();
        select.Char = Row("Rider", Make("Riders"), 5);
        select.menuObj = menuObject;
        select.menuObj1 = menu;
        select.inventory = Make("Inventory", null, false);
        select.buyPopUpSuccess = Make("BuyPopUpSuccess", null, false);
        // buyPopUP's OnEnable deducts BIKECost coins and marks the dog bought. Because the popup
        // starts inactive, that runs only when it is shown, not at scene load.
        select.buyPopUpSuccess.AddComponent<buyPopUP>().dogSelection = dogSelection;
        select.buyPopUpFailed = Make("BuyPopUpFailed", null, false);
        Label("Message", select.buyPopUpFailed, "Not enough coins");
        select.loading = Make("Loading", null, false);
        select.loading.AddComponent<Loading>();
        Make("banner").AddComponent<GoogleMobileAdsDemoScript>();
    }

    static void GamePlay()
    {
        var gui = Make("GuiController").AddComponent<GuiController>();
        // Eight objective lines: index 0 holds "Level 1: ..." and index 7 holds "Level 8: ...".
        gui.message = Enumerable.Range(1, 8).Select(n => "Level " + n + ": reach the finish line before the other dogs").ToArray();
        gui.ObjectivePanel = Make("ObjectivePanel");
        gui.objectiveText = Label("ObjectiveText", gui.ObjectivePanel);
        gui.GamePlayPanel = Make("GamePlayPanel");
        Label("LevelName", gui.GamePlayPanel).gameObject.AddComponent<showLevelName>();
        // The lap label and the gate sign are handed to LapSystem and DoorEnter further down.
        var lapCounter = Label("LapCounter", gui.GamePlayPanel);
        var sign = Make("GateSign");
        gui.PausePanel = Make("PausePanel", null, false);
        gui.GameOverPanel = Make("GameOverPanel", null, false);
        gui.GameOverPanel.AddComponent<GoogleMobileAdsDemoScript>();
        gui.gameOverReasonText = Label("Reason", gui.GameOverPanel);
        gui.MissionCompletePanel = Make("MissionCompletePanel", null, false);
        var complete = gui.MissionCompletePanel.AddComponent<MissionComplete>();
        complete.gold = Make("Gold", gui.MissionCompletePanel, false);
        complete.silver = Make("Silver", gui.MissionCompletePanel, false);
        complete.bronze = Make("Bronze", gui.MissionCompletePanel, false);
        complete.star1 = Make("Star1", gui.MissionCompletePanel, false);
        complete.star2 = Make("Star2", gui.MissionCompletePanel, false);
        complete.star3 = Make("Star3", gui.MissionCompletePanel, false);
        gui.missionBonusText = Label("MissionBonus", gui.MissionCompletePanel);
        gui.timeBonusText = Label("TimeBonus", gui.MissionCompletePanel);
        gui.totalScoreText = Label("TotalScore", gui.MissionCompletePanel);
        gui.loadingPanel = Make("LoadingPanel", null, false);
        gui.loadingPanel.AddComponent<LoadingSpin>();
        gui.loadingPanel.AddComponent<GoogleMobileAdsDemoScript>();
        // The end camera is built inactive and wakes only when a script turns it on.
        gui.Cam = Make("EndCamera", null, false);
        gui.Cam.AddComponent<Camera>();
        Make("Admob").AddComponent<GoogleMobileAdsDemoScript>();

        var mainCamera = Make("Main Camera");
        var intro = Make("IntroCamera");
        var cameraPosition = mainCamera.AddComponent<Cam_Pos>();
        // Main Camera keeps the default depth 0 and IntroCamera gets depth 1; Show prints both.
        cameraPosition.Maincamera = mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<AudioSource>();
        cameraPosition.Depth = intro;
        cameraPosition.Initialcamera = intro.AddComponent<Camera>();
        cameraPosition.Initialcamera.depth = 1;
        Make("EasyGesture").AddComponent<EasyGesture>();
        // BombDisposeTimer's Start sets the shared activationTime to 60 seconds and Knockout_Dogs
        // clears Counter, so each load of this scene restarts both.
        Make("RaceTimer").AddComponent<BombDisposeTimer>();
        Make("Knockout_Dogs").AddComponent<Knockout_Dogs>();

        // DogWorld is built inactive, so every script under it stays asleep until it is activated:
        // the player dogs, lap system, gate, podium and enemy.
        gui.dog = Make("DogWorld", null, false);
        var playerDogs = Make("PlayerDogs", gui.dog);
        var active = playerDogs.AddComponent<PlayerDogActive>();
        active.PlayerDogs = Row("Player", playerDogs, 5);
        // Each player dog gets the Player tag, an Animation that Show can report, a bark clip and
        // a collider. The touch command needs a collider on both objects.
        foreach (var dog in active.PlayerDogs)
        {
            dog.tag = "Player";
            dog.AddComponent<Animation>();
            dog.AddComponent<AudioSource>();
            dog.AddComponent<Example>().dogbark = new AudioClip { name = "bark" };
            dog.AddComponent<BoxCollider>();
        }
        var finish = Make("FinishPoint", gui.dog);
        finish.AddComponent<BoxCollider>();
        finish.AddComponent<LapSystem>().Lapcounter = lapCounter;
        // Dog1 to Dog4 carry only colliders, with no scripts.
        for (int i = 1; i <= 4; i++) Make("Dog" + i, gui.dog).AddComponent<BoxCollider>();
        Make("Start_Gate", gui.dog);
        var gate = Make("GateTrigger", gui.dog);
        gate.AddComponent<BoxCollider>();
        var door = gate.AddComponent<DoorEnter>();
        door.dog = playerDogs;
        door.Img = sign;
        var podium = Make("DogFinalPosition", gui.dog);
        // Dog_rotation is pointed at its own object.
        podium.AddComponent<Dog_rotation>().DogFinalPosition = podium;
        var enemy = Make("Enemy", gui.dog);
        enemy.AddComponent<Animator>();
        enemy.AddComponent<AudioSource>();
        enemy.AddComponent<EnemyAI>();
        enemy.AddComponent<NavMeshAgent>();
        enemy.AddComponent<BoxCollider>();
        var collision = enemy.AddComponent<CollisionDetection>();
        // Both clip fields share one clip named enemy death.
        collision.enemyDeathSound = collision.g_enemyDeathSound = new AudioClip { name = "enemy death" };
        var destination = Make("Destination", gui.dog);
        destination.tag = "Destination";
        destination.AddComponent<BoxCollider>();
    }
}
