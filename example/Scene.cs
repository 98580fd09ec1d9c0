using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scene (../shared/scene.md) in code from the real scripts, as the engine would
/// load it: objects in this order, their fields set and their buttons wired. Art is blank sprites.
/// </summary>
public static class Scene
{
    static readonly string[] Kinds = { "farm", "mountain", "savannah", "jungle", "polar" };
    static readonly string[] Animals =
    {
        "horse", "sheep", "goat", "chicken", "groundhog", "eagle", "llama", "cougar", "giraffe", "hyena",
        "elephant", "lion", "toucan", "anaconda", "tiger", "gorilla", "arctic fox", "penguin", "snowy owl", "polar bear"
    };

    static List<Button> buttons;

    static GameObject Make(string name, Transform parent, params Type[] components)
    {
        GameObject go = new GameObject(name, components);
        if (parent != null)
            go.transform.SetParent(parent, false);
        return go;
    }

    static Transform Point(string name, Transform parent, float x, float y, float z)
    {
        Transform point = Make(name, parent).transform;
        point.localPosition = new Vector3(x, y, z);
        return point;
    }

    static Text Label(string name, Transform parent)
    {
        return Make(name, parent, typeof(Text)).GetComponent<Text>();
    }

    static Button MakeButton(string name, Transform parent)
    {
        Button button = Make(name, parent, typeof(Button), typeof(Image), typeof(AudioSource)).GetComponent<Button>();
        buttons.Add(button);
        return button;
    }

    static SpriteRenderer Art(string name, Transform parent, string sprite)
    {
        SpriteRenderer renderer = Make(name, parent, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        renderer.sprite = new Sprite { name = sprite };
        return renderer;
    }

    static GameObject Prefab(GameObject go)
    {
        Engine.Prefab(go);
        return go;
    }

    static GameObject AchievementRow(string name, bool claimable)
    {
        GameObject row = Prefab(Make(name, null, typeof(RectTransform)));
        Transform header = Make("Header", row.transform).transform;
        Label("HeaderTitle", header);
        Label("RewardAmountText", header);
        Transform background = Make("Background", row.transform).transform;
        Label("Subtitle", background);
        if (claimable)
            Make("ClaimButton", background, typeof(Button), typeof(Image));
        Label("TextContent", background);
        return row;
    }

    public static void Build()
    {
        buttons = new List<Button>();
        GameObject clickLabel = Prefab(Make("ClickLabel", null, typeof(Text), typeof(Rigidbody2D), typeof(VisualClickedSettings)));

        GameObject camera = Make("Main Camera", null, typeof(Camera), typeof(SwipeManager));
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);
        SwipeManager swipeManager = camera.GetComponent<SwipeManager>();
        swipeManager.PosCenter = Point("PosCenter", null, 0, 0, -10);
        swipeManager.PosLeft = Point("PosLeft", null, -12, 0, -10);
        swipeManager.PosRight = Point("PosRight", null, 12, 0, -10);
        swipeManager.PosUp = Point("PosUp", null, 0, 12, -10);
        swipeManager.PosDown = Point("PosDown", null, 0, -12, -10);

        Transform canvas = Make("Canvas", null).transform;
        canvas.gameObject.tag = "CanvasOnScreen";
        Transform header = Make("Header", canvas).transform;
        Text gold = Label("Gold", header);
        Text diamonds = Label("Diamonds", header);
        Button settingsButton = MakeButton("SettingsButton", canvas);
        GameObject settingsBox = Make("SettingsBox", canvas);
        Button soundsButton = MakeButton("SoundsButton", settingsBox.transform);
        Button musicButton = MakeButton("MusicButton", settingsBox.transform);
        Button facebookButton = MakeButton("FacebookButton", settingsBox.transform);
        Button rateButton = MakeButton("RateButton", settingsBox.transform);
        Button otherGamesButton = MakeButton("OtherGamesButton", settingsBox.transform);
        Button resetButton = MakeButton("ResetButton", settingsBox.transform);
        Button closeButton = MakeButton("CloseButton", settingsBox.transform);
        GameObject askPanel = Make("AskPanel", canvas);
        askPanel.SetActive(false);
        Button yesButton = MakeButton("YesButton", askPanel.transform);
        Button noButton = MakeButton("NoButton", askPanel.transform);

        Transform animals = Make("Animals", canvas).transform;
        for (int i = 0; i < Animals.Length; i++)
        {
            GameObject go = Make("Animal" + (i + 1), animals, typeof(TicketAnimal));
            go.tag = "TicketUpgrader";
            TicketAnimal animal = go.GetComponent<TicketAnimal>();
            animal.ID = i + 1;
            animal.AnimalType = animal.AnimalName = Animals[i];
            animal.AnimalSubType = animal.AnimalSubname = Kinds[i / 4];
            animal.TextAnimalName = Label("Name", go.transform);
            animal.TextAnimalSubname = Label("Subname", go.transform);
            animal.TextLevel = Label("Level", go.transform);
            animal.TextUpgradeCost = Label("UpgradeCost", go.transform);
            animal.TextProduction = Label("Production", go.transform);
            animal.TextCurrentProduction = Label("CurrentProduction", go.transform);
            animal.ButtonBuyReference = MakeButton("BuyButton", go.transform);
            animal.ButtonBuyReference.onClick.AddListener(animal.LevelUp);
            animal.myVisualAnimal = Art("Visual", go.transform, Animals[i]).gameObject;
        }

        TicketZoo zoo = Make("Zoo", canvas, typeof(TicketZoo)).GetComponent<TicketZoo>();
        zoo.TextName = Label("Name", zoo.transform);
        zoo.TextAbout = Label("About", zoo.transform);
        zoo.TextLevel = Label("Level", zoo.transform);
        zoo.TextUpgradeCost = Label("UpgradeCost", zoo.transform);
        zoo.TextGoldPerClick = Label("GoldPerClick", zoo.transform);
        zoo.TextCurrentGoldPerClick = Label("CurrentGoldPerClick", zoo.transform);
        zoo.ButtonReference = MakeButton("UpgradeButton", zoo.transform);
        zoo.ButtonReference.onClick.AddListener(zoo.LevelUp);

        Transform deposit = Make("Deposit", canvas).transform;
        Text depositCurrent = Label("Current", deposit);
        Text depositLimit = Label("Limit", deposit);
        Text depositCost = Label("UpgradeCost", deposit);
        Button depositUpgrade = MakeButton("UpgradeButton", deposit);
        Button jarButton = MakeButton("JarButton", deposit);

        ScrollRect achievements = Make("Achievements", canvas, typeof(ScrollRect)).GetComponent<ScrollRect>();
        RectTransform content = (RectTransform)Make("Content", achievements.transform, typeof(RectTransform)).transform;
        Text tutorialText = Label("Tutorial", canvas);

        GameSettings settings = Make("Settings", null, typeof(GameSettings)).GetComponent<GameSettings>();
        settings.mySettingsBox = settingsBox;
        settings.BuyAvaible = new Color(0, 1, 0);
        settings.BuyNotAvailble = new Color(1, 0, 0);
        settings.BuyDisabled = new Color(0.5f, 0.5f, 0.5f);

        Make("AnimalTicketManager", null, typeof(AnimalTicketManager)).GetComponent<AnimalTicketManager>().AnimalTicketContainer = new GameObject[0];
        Make("SaveSystem", null, typeof(SaveSystem));

        GameData gameData = Make("GameData", null, typeof(GameData)).GetComponent<GameData>();
        gameData.TextHeaderGold = gold;
        gameData.TextHeaderDiamond = diamonds;
        gameData.TextDepositCurrent = depositCurrent;
        gameData.TextDepositLimit = depositLimit;
        gameData.TextDepositUpgradeLevelCost = depositCost;

        Transform jar = Point("Jar", null, 0, -2, 0);
        SpriteRenderer money = Art("Money", jar, "Money");
        Transform ticketPosLeft = Point("TicketPosLeft", jar, -2, 6, 0);
        Transform ticketPosRight = Point("TicketPosRight", jar, 2, 6, 0);

        TicketDeposit ticketDeposit = Make("TicketDeposit", null, typeof(TicketDeposit)).GetComponent<TicketDeposit>();
        ticketDeposit.upgradeDepoDepositButton = depositUpgrade;
        ticketDeposit.TicketObjectList = new GameObject[3];
        for (int i = 0; i < 3; i++)
            ticketDeposit.TicketObjectList[i] = Prefab(Art("Ticket" + (i + 1), null, "Ticket" + (i + 1)).gameObject);
        ticketDeposit.TicketPosLeft = ticketPosLeft;
        ticketDeposit.TicketPosRight = ticketPosRight;
        ticketDeposit.myJarSprite = money;
        ticketDeposit.myMoneyHeight = 3;
        ticketDeposit.MoneyMovingSpeed = 5;
        jarButton.onClick.AddListener(ticketDeposit.PayOut);

        Make("AdsHandler", null, typeof(AdsHelper));

        AchivmentListAdapter adapter = Make("AchievementList", null, typeof(AchivmentListAdapter)).GetComponent<AchivmentListAdapter>();
        adapter.scrollView = achievements;
        adapter.content = content;
        adapter.unfinishedPrefab = (RectTransform)AchievementRow("AchievementRow", true).transform;
        adapter.finishedPrefab = (RectTransform)AchievementRow("AchievementDone", false).transform;
        adapter.achiveParserFile = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "achievements.xml")));
        adapter.VisualEffect = clickLabel;

        OnClick onClick = Make("OnClick", null, typeof(OnClick)).GetComponent<OnClick>();
        onClick.mySwipeManager = swipeManager;
        onClick.myObjectToInit = clickLabel;

        GameSoundsSystem sounds = Make("SoundSystem", null, typeof(GameSoundsSystem), typeof(AudioSource)).GetComponent<GameSoundsSystem>();
        sounds.ButtonSoundsEffects = soundsButton;
        sounds.ButtonMusic = musicButton;
        sounds.SpriteSoundsEffectsON = new Sprite { name = "SoundsOn" };
        sounds.SpriteSoundsEffectsOFF = new Sprite { name = "SoundsOff" };
        sounds.SpriteMusicON = new Sprite { name = "MusicOn" };
        sounds.SpriteMusicOFF = new Sprite { name = "MusicOff" };
        sounds.myButtons = buttons.ToArray();

        PopupResetProgress resetProgress = Make("ResetProgress", null, typeof(PopupResetProgress)).GetComponent<PopupResetProgress>();
        resetProgress.AskPanel = askPanel;
        ButtonFBLink links = Make("Links", null, typeof(ButtonFBLink)).GetComponent<ButtonFBLink>();
        Make("TutorialScript", null, typeof(TutorialScript)).GetComponent<TutorialScript>().myText = tutorialText;
        Make("PointsFormatter", null, typeof(PointsFormatter));
        Make("EarnedAchievPopup", null, typeof(EarnedAchievPopup));

        GameObject splashCanvas = Make("SplashCanvas", null, typeof(SplashScreen));
        SplashScreen splash = splashCanvas.GetComponent<SplashScreen>();
        splash.ThisCanvas = splashCanvas;
        splash.IMG_Redi = Make("Logo", splashCanvas.transform, typeof(Image)).GetComponent<Image>();
        splash.IMG_Redi.sprite = new Sprite { name = "Splash" };
        splash.WaitInSec = 2;
        splash.FadeTime = 0.5f;
        Make("SplashStartUp", null, typeof(SplashScreenStartUp)).GetComponent<SplashScreenStartUp>().SplashScreen = splashCanvas;

        settingsButton.onClick.AddListener(settings.SettingBoxOpen);
        closeButton.onClick.AddListener(settings.SettingBoxClose);
        soundsButton.onClick.AddListener(sounds.ChangeSoundsStatus);
        musicButton.onClick.AddListener(sounds.ChangeMusicStatus);
        facebookButton.onClick.AddListener(links.ButtonOpenFacebook);
        rateButton.onClick.AddListener(links.ButtonRateGame);
        otherGamesButton.onClick.AddListener(links.ButtonOtherGames);
        resetButton.onClick.AddListener(resetProgress.OpenPanel);
        yesButton.onClick.AddListener(resetProgress.ClosePanelAndResetProgress);
        noButton.onClick.AddListener(resetProgress.ClosePanel);
    }
}
