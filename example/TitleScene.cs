/*
 * Builds the whole title scene in code: Build hands BuildObjects to Host.LoadScene, and
 * BuildObjects creates every object in turn and sets each script's fields to the objects made for
 * it, so the scripts find what a saved scene would give them. Screens that must not show at first
 * are made inactive. The inactive Prefabs holder keeps templates out of the scene. Small helpers
 * each make one named object under a parent. The window helpers rely on the order in which
 * children are added, which later lines read back by index.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using I2.Loc;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityStandardAssets._2D;
using VoxelBusters.NativePlugins.Demo;

/// <summary>
/// Builds the title scene in code, as the game's scene file would: every object, its scripts,
/// their fields and the buttons' clicks.
/// </summary>
public static class TitleScene
{
    public static void Build()
    {
        // BuildObjects is passed, not called, so Host.LoadScene decides when the objects get made.
        Host.LoadScene(BuildObjects);
    }

    private static void BuildObjects()
    {
        // An empty object that the camera follows through Camera2DFollow; ZoneSelect gets the same
        // transform, so moving it moves the view.
        Transform cameraTarget = Add(Constants.UICameraTargetName, null).transform;
        GameObject mainCamera = Add("Main Camera", null);
        // Camera.main finds the camera by this tag, and Commands.Show reads its position that way.
        mainCamera.tag = "MainCamera";
        mainCamera.transform.position = new Vector3(0, 0, -10);
        mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<Camera2DFollow>().target = cameraTarget;

        Background background = Add(Constants.backgroundName, null).AddComponent<Background>();
        // One child per Theme value, named as "Square Background"; only the Square one is active,
        // so the scene starts on that theme.
        foreach (Theme theme in Enum.GetValues<Theme>())
        {
            Add(theme + " Background", background.transform, theme == Theme.Square);
        }
        Add(Constants.GameControllerName, null).AddComponent<GameController>();
        // Goals listens for statistics from its Awake on, so it is in the scene from the start.
        Add("Goals", null).AddComponent<Goals>();

        AudioManager audioManager = Add("Audio Manager", null).AddComponent<AudioManager>();
        audioManager.musicSource = Add("Music", audioManager.transform).AddComponent<AudioSource>();
        audioManager.effectsSource = Add("Effects", audioManager.transform).AddComponent<AudioSource>();
        // Every public field of Constants whose name ends in "Sound" becomes a one-sample mono
        // clip at 44100 Hz named by the field's value; the string cast means each such field must
        // hold a string, or building fails here.
        audioManager.clips = typeof(Constants).GetFields().Where(f => f.Name.EndsWith("Sound"))
            .Select(f => AudioClip.Create((string)f.GetValue(null), 1, 1, 44100, false)).ToArray();
        audioManager.titleMusic = AudioClip.Create("Title Music", 1, 1, 44100, false);
        audioManager.gameOverMusic = AudioClip.Create("Game Over Music", 1, 1, 44100, false);

        NotificationManager notifications = Add("Notifications", null).AddComponent<NotificationManager>();
        notifications.text = AddText("Notification", notifications.transform, "", true);
        // The text starts hidden, so a notification shows only once something activates it.
        notifications.text.gameObject.SetActive(false);

        // Prefabs: under an inactive holder they neither show nor run, and their clones do.
        Transform prefabs = Add("Prefabs", null, false).transform;

        GameObject zoneSelectObject = Add("Zone Select", null);
        ZoneSelect zoneSelect = zoneSelectObject.AddComponent<ZoneSelect>();
        zoneSelect.zoneSelectCanvasGroup = zoneSelectObject.AddComponent<CanvasGroup>();
        zoneSelect.cameraTarget = cameraTarget;
        Transform topBar = Add("Top Bar", zoneSelect.transform).transform;
        zoneSelect.levelNumber = AddText("Level Number", topBar);
        // Rank is a localized text; the field takes its Localize component rather than the Text.
        zoneSelect.rank = AddText("Rank", topBar, "", true).GetComponent<Localize>();
        zoneSelect.fragmentCount = AddText("Fragment Count", topBar);
        AddButton("Menu", topBar, zoneSelect.OnMenuButtonPressed);
        AddButton("Store", topBar, zoneSelect.OnStoreButtonPressed);
        AddButton("Get More Orbs", topBar, zoneSelect.OnGetMoreOrbsButtonPressed);
        AddButton("Leaderboard", topBar, zoneSelect.OnGameCenterButtonPressed);
        AddButton("Achievements", topBar, zoneSelect.OnAchievementsButtonPressed);

        string[] zoneNames = { "Origins", "Zone One", "Zone Two", "Zone Three", "Zone Four" };
        GameObject[] zones = new GameObject[zoneNames.Length];
        for (int i = 0; i < zones.Length; i++)
        {
            // A copy per pass, because the lambdas below would otherwise all share the loop
            // variable and see its final value, 5.
            int zoneNumber = i;
            // The first panel starts the tutorial and the rest shift down by one: "Zone One" (i =
            // 1) starts ZoneID 0 and "Zone Four" (i = 4) starts ZoneID 3.
            int zoneID = (int)(i == 0 ? ZoneID.Tutorial : (ZoneID)(i - 1));
            zones[i] = AddRect(zoneNames[i], zoneSelect.transform, 40).gameObject;
            // The first zone gets no Left button and the last no Right; these pass the panel's
            // index, while Start passes the zone ID.
            if (i > 0)
                AddButton(zoneNames[i] + " Left", zones[i].transform, () => zoneSelect.OnZoneLeftButtonPressed(zoneNumber));
            if (i < zones.Length - 1)
                AddButton(zoneNames[i] + " Right", zones[i].transform, () => zoneSelect.OnZoneRightButtonPressed(zoneNumber));
            AddButton(zoneNames[i] + " Start", zones[i].transform, () => zoneSelect.OnZoneStartButtonPressed(zoneID));
        }
        // These five lines index the array directly, so zoneNames must keep exactly five entries.
        zoneSelect.origins = zones[0];
        zoneSelect.zoneOne = zones[1];
        zoneSelect.zoneTwo = zones[2];
        zoneSelect.zoneThree = zones[3];
        zoneSelect.zoneFour = zones[4];

        Transform menu = (zoneSelect.menuScreen = Add("Menu Screen", null, false)).transform;
        AddButton("Menu Back", menu, zoneSelect.ReturnFromMenu);

        GameObject goalsWindow = AddWindow("Goals", menu);
        // GetChild(0) is the "Goals Close" button, because AddWindow adds it as the window's first
        // child; it becomes the OK button and gets an "OK" text.
        AddGoalsWindow(goalsWindow, GoalsWindow.State.DisplayOnly, goalsWindow.transform.GetChild(0).GetComponent<Button>());

        GameObject statsWindow = AddWindow("Stats", menu);
        StatsWindow stats = statsWindow.AddComponent<StatsWindow>();
        foreach (FieldInfo field in typeof(StatsWindow).GetFields())
        {
            // The field name loses every "Value" and gains a space before each capital that
            // follows a lowercase letter, then its first letter is raised: "highScoreValue"
            // becomes "high Score", then "High Score".
            string name = Regex.Replace(field.Name.Replace("Value", ""), "(?<=[a-z])([A-Z])", " $1");
            // SetValue needs every public field of StatsWindow to be a Text, and a field named
            // just "Value" would leave an empty name and fail at name[0].
            field.SetValue(stats, AddText(char.ToUpper(name[0]) + name.Substring(1), statsWindow.transform));
        }

        GameObject settingsWindow = AddWindow("Settings", menu);
        SettingsWindow settings = settingsWindow.AddComponent<SettingsWindow>();
        // These names are what the slide command looks for; each slider's change goes to its
        // SettingsWindow handler.
        settings.musicVolumeSlider = Add("Music Volume", settingsWindow.transform).AddComponent<Slider>();
        settings.musicVolumeSlider.onValueChanged.AddListener(settings.OnMusicVolumeValueChanged);
        settings.effectsVolumeSlider = Add("Effects Volume", settingsWindow.transform).AddComponent<Slider>();
        settings.effectsVolumeSlider.onValueChanged.AddListener(settings.OnEffectsVolumeValueChanged);
        AddButton("Reset Game", settingsWindow.transform, settings.OnResetGameButtonPressed);

        GameObject themesWindow = AddWindow("Themes", menu);
        ThemeWindow themes = themesWindow.AddComponent<ThemeWindow>();
        themes.background = background;
        // Square is an ordinary unlocked button; the other themes are built locked, and their
        // Buttons are also stored apart below.
        themes.square = AddButton("Square", themesWindow.transform, () => themes.ThemeButtonOnClick((int)Theme.Square));
        themes.triangleButton = AddLockedButton("Triangle", themesWindow.transform, () => themes.ThemeButtonOnClick((int)Theme.Triangle));
        themes.starButton = AddLockedButton("Star", themesWindow.transform, () => themes.ThemeButtonOnClick((int)Theme.Star));
        themes.torusButton = AddLockedButton("Torus", themesWindow.transform, () => themes.ThemeButtonOnClick((int)Theme.Torus));
        // Exclusive gets no click listener at all; AddButton skips a null action.
        themes.exclusiveButton = AddLockedButton("Exclusive", themesWindow.transform, null);
        themes.triangle = themes.triangleButton.GetComponent<Button>();
        themes.star = themes.starButton.GetComponent<Button>();
        themes.torus = themes.torusButton.GetComponent<Button>();
        themes.exclusive = themes.exclusiveButton.GetComponent<Button>();
        themes.squareExplosion = Add("Square Explosion", themesWindow.transform, false);
        themes.triangleExplosion = Add("Triangle Explosion", themesWindow.transform, false);
        themes.starExplosion = Add("Star Explosion", themesWindow.transform, false);
        themes.torusExplosion = Add("Torus Explosion", themesWindow.transform, false);
        themes.themeSelectHighlight = AddRect("Theme Highlight", themesWindow.transform, 10);

        GameObject languagesWindow = AddWindow("Languages", menu);
        LanguageWindow languages = languagesWindow.AddComponent<LanguageWindow>();
        languages.contentParent = Add("Languages Content", languagesWindow.transform).transform;
        languages.colours = new[] { new Color(0.2f, 0.2f, 0.3f), new Color(0.3f, 0.3f, 0.4f) };
        // The language button template sits under the inactive Prefabs holder, with an Image, a
        // Button and a child Text for the name.
        languages.languagePrefab = Add("Language Button", prefabs);
        languages.languagePrefab.AddComponent<Image>();
        languages.languagePrefab.AddComponent<Button>();
        AddText("Language Name", languages.languagePrefab.transform);

        GameObject modifiersWindow = AddWindow("Modifiers", menu);
        ModifiersWindow modifiers = modifiersWindow.AddComponent<ModifiersWindow>();
        modifiers.orbSpeedUp = AddText("Orb Speed Up On", modifiersWindow.transform, "Orb speed up: on").gameObject;
        modifiers.extraOrb = AddText("Extra Orb On", modifiersWindow.transform, "Extra orb: on").gameObject;
        // Both "on" labels start hidden; the toggle buttons below pass the Modifier value as an
        // int.
        modifiers.orbSpeedUp.SetActive(false);
        modifiers.extraOrb.SetActive(false);
        AddButton("Orb Speed Up", modifiersWindow.transform, () => modifiers.ModifierToggled((int)Modifier.OrbSpeedUp));
        AddButton("Extra Orb", modifiersWindow.transform, () => modifiers.ModifierToggled((int)Modifier.ExtraOrb));

        // Both store screens sit at the root and start hidden; each back button calls the same
        // ReturnFromMenu used by the menu.
        zoneSelect.storeScreen = Add("Store Screen", null, false);
        zoneSelect.storeScreen.AddComponent<Store>();
        AddButton("Store Back", zoneSelect.storeScreen.transform, zoneSelect.ReturnFromMenu);
        zoneSelect.getMoreOrbsScreen = Add("Get More Orbs Screen", null, false);
        zoneSelect.getMoreOrbsScreen.AddComponent<RealMoneyStore>();
        AddButton("Get More Orbs Back", zoneSelect.getMoreOrbsScreen.transform, zoneSelect.ReturnFromMenu);

        // The game root starts hidden and 40 units below the origin; everything of play is placed
        // under it.
        GameObject game = zoneSelect.game = Add("Game", null, false);
        game.transform.position = new Vector3(0, -40, 0);
        GameObject vectorGrid = Add(Constants.vectorGridName, game.transform);
        vectorGrid.AddComponent<VectorGrid>();
        GridController grid = vectorGrid.AddComponent<GridController>();
        // GridController gets the game root as gameParent.
        grid.gameParent = game.transform;
        // The bounce effect template goes under Prefabs, with two particle systems as children.
        grid.bouncePS = Add("Bounce Effect", prefabs);
        Add("Bounce Sparks", grid.bouncePS.transform).AddComponent<ParticleSystem>();
        Add("Bounce Glow", grid.bouncePS.transform).AddComponent<ParticleSystem>();
        foreach (string rebounder in new[] { Constants.leftRebounderName, Constants.rightRebounderName, Constants.topRebounderName, Constants.bottomRebounderName })
        {
            // Tagged rebounders under the inactive game root aren't found by
            // FindGameObjectsWithTag until the game is shown, since that lookup skips inactive
            // objects.
            Add(rebounder, game.transform).tag = Constants.rebounderTag;
        }

        zoneSelect.gameUIController = Add("Game UI", null, false);
        RectTransform goalsInGame = AddRect("Goals In Game", zoneSelect.gameUIController.transform, 200);
        // Range(1, 3) yields 1, 2 and 3, giving three localized texts "Goal In Game 1" to "Goal In
        // Game 3".
        goalsInGame.gameObject.AddComponent<GoalsInGameUI>().goals = Enumerable.Range(1, 3)
            .Select(i => AddText("Goal In Game " + i, goalsInGame, "", true)).ToArray();

        GameObject gameOver = zoneSelect.gameOver = Add("Game Over", null, false);
        GameOverWindow window = gameOver.AddComponent<GameOverWindow>();
        gameOver.AddComponent<Utility>();
        Transform gameOverUI = (window.gameOverUI = Add("Game Over UI", gameOver.transform)).transform;
        window.continueButton = AddButton("Continue", gameOverUI, window.OnContinueButtonPressed);
        window.continueText = AddText("Continue Text", window.continueButton.transform, "Continue");
        window.continueCost = AddText("Continue Cost", window.continueButton.transform);
        // The outline goes on the texts inside the continue button.
        window.continueText.gameObject.AddComponent<NicerOutline>();
        window.continueCost.gameObject.AddComponent<NicerOutline>();
        window.watchVideoButton = AddButton("Watch Video", gameOverUI, window.OnWatchVideoButtonPressed).gameObject;
        window.leaveReviewButton = AddButton("Leave Review", gameOverUI, window.OnLeaveReviewButtonPressed).gameObject;
        AddButton("Restart", gameOverUI, window.OnRestartButtonPressed);
        AddButton("Home", gameOverUI, window.OnHomeButtonPressed);
        window.score = AddText("Score", gameOverUI);
        window.newHighscore = AddText("New Highscore", gameOverUI, "New highscore!").gameObject;
        window.fragCount = AddText("Fragments", gameOverUI);
        // The share buttons are made inactive, so they start hidden.
        window.twitterButton = AddButton("Twitter", gameOverUI, window.OnTwitterShareButtonPressed, false).gameObject;
        window.facebookButton = AddButton("Facebook", gameOverUI, window.OnFacebookShareButtonPressed, false).gameObject;
        // The hint's title and body are localized texts; the fields take their Localize
        // components.
        Hint hint = Add("Hint", gameOverUI).AddComponent<Hint>();
        hint.hintTitle = AddText("Hint Title", hint.transform, "", true).GetComponent<Localize>();
        hint.hint = AddText("Hint Text", hint.transform, "", true).GetComponent<Localize>();

        window.goalsUI = Add("Game Over Goals", gameOver.transform, false);
        // The arguments run left to right, so "Goals OK" is created before the goals texts and is
        // the first child; unlike the menu's goals window, this OK button has its own handler and
        // animates completed goals.
        AddGoalsWindow(window.goalsUI, GoalsWindow.State.DisplayAndAnimateCompleted,
            AddButton("Goals OK", window.goalsUI.transform, window.OnGoalsOKButtonPressed));
        // The Everyplay object is active itself but shows only once its inactive Game Over parent
        // is shown.
        window.everyplayUI = Add("Everyplay", gameOver.transform);
        AddButton("Share", window.everyplayUI.transform, window.OnEveryplayShareButtonPressed);
    }

    private static GameObject Add(string name, Transform parent, bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        // False for worldPositionStays keeps the new object's local position at zero under its
        // parent; a null parent puts it at the root.
        gameObject.transform.SetParent(parent, false);
        gameObject.SetActive(active);
        return gameObject;
    }

    private static RectTransform AddRect(string name, Transform parent, float width)
    {
        // Adding a RectTransform replaces the object's plain Transform; the height is left at 0.
        RectTransform rectTransform = Add(name, parent).AddComponent<RectTransform>();
        rectTransform.sizeDelta = new Vector2(width, 0);
        return rectTransform;
    }

    private static Text AddText(string name, Transform parent, string text = "", bool localized = false)
    {
        Text textComponent = Add(name, parent).AddComponent<Text>();
        textComponent.text = text;
        // Localized texts carry a Localize component beside the Text.
        if (localized)
            textComponent.gameObject.AddComponent<Localize>();
        return textComponent;
    }

    private static Button AddButton(string name, Transform parent, UnityAction onClick, bool active = true)
    {
        // Buttons are built on a zero-width rect; the active state is applied after the Button is
        // added.
        Button button = AddRect(name, parent, 0).gameObject.AddComponent<Button>();
        button.gameObject.SetActive(active);
        if (onClick != null)
            button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>
    /// A theme button as the scene holds it: locked, with its Button off and its lock showing.
    /// </summary>
    private static ThemeButton AddLockedButton(string name, Transform parent, UnityAction onClick)
    {
        Button button = AddButton(name, parent, onClick);
        // The Button is turned off but keeps its listener, so enabling it later makes the click
        // work at once; until then Commands.Press reports it as locked.
        button.enabled = false;
        ThemeButton themeButton = button.gameObject.AddComponent<ThemeButton>();
        // The lock text is a child of the button, made active.
        themeButton.lockIcon = AddText(name + " Lock", button.transform, "Locked").gameObject;
        return themeButton;
    }

    /// <summary>
    /// A hidden menu window, a button in the menu that opens it and one in it that closes it.
    /// </summary>
    private static GameObject AddWindow(string name, Transform menu)
    {
        // The window starts hidden, and its close button must be its first child, since the goals
        // window reads it back with GetChild(0).
        GameObject window = Add(name + " Window", menu, false);
        AddButton(name + " Close", window.transform, () => window.SetActive(false));
        // The opening button goes into the menu under the bare name, so "Stats" opens "Stats
        // Window".
        AddButton(name, menu, () => window.SetActive(true));
        return window;
    }

    private static void AddGoalsWindow(GameObject windowObject, GoalsWindow.State state, Button okButton)
    {
        GoalsWindow goals = windowObject.AddComponent<GoalsWindow>();
        string name = windowObject.name;
        goals.state = state;
        goals.level = AddText(name + " Level", windowObject.transform);
        // Three slots fixed to star1 to star3 and highlight1 to highlight3; each objective is
        // localized and outlined, and each highlight glows.
        goals.objectives = new Text[3];
        Image[] stars = new Image[3];
        Image[] highlights = new Image[3];
        for (int i = 0; i < 3; i++)
        {
            goals.objectives[i] = AddText(name + " Objective " + (i + 1), windowObject.transform, "", true);
            goals.objectives[i].gameObject.AddComponent<NicerOutline>();
            stars[i] = Add(name + " Star " + (i + 1), windowObject.transform).AddComponent<Image>();
            highlights[i] = Add(name + " Highlight " + (i + 1), windowObject.transform).AddComponent<Image>();
            highlights[i].gameObject.AddComponent<GlowHighlight>();
        }
        goals.star1 = stars[0];
        goals.star2 = stars[1];
        goals.star3 = stars[2];
        goals.highlight1 = highlights[0];
        goals.highlight2 = highlights[1];
        goals.highlight3 = highlights[2];
        goals.OKButton = okButton;
        // The OK text is named after the button it sits in, as "Goals Close Text".
        goals.buttonText = AddText(okButton.name + " Text", okButton.transform, "OK");
    }
}
