/*
 * Runs the title screen. It moves the camera between the title, menu, store and orb-purchase
 * screens with DOTween, and it slides zone panels left or right. It also starts and continues
 * games and handles game over. Side screens are switched on when opened and switched off a second
 * after leaving, by coroutines started by name. Every handler that shows a screen or starts a game
 * first cancels those pending coroutines. Which zone GameObject is active is the shared record of
 * the zone on show.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class ZoneSelect : Singleton<ZoneSelect>
{
    public delegate void SimpleDelegate();
    /// <summary>
    /// OnMoveStart fires when a zone slide begins, and OnMoveComplete fires after the slide has run
    /// for moveDuration.
    /// </summary>
    public static event SimpleDelegate OnMoveStart;
    public static event SimpleDelegate OnMoveComplete;

    public Transform cameraTarget;
    public CanvasGroup zoneSelectCanvasGroup;
    public GameObject menuScreen;
    public GameObject storeScreen;
    public GameObject getMoreOrbsScreen;
    public GameObject game;
    public GameObject gameUIController;
    public GameObject gameOver;
    public Text levelNumber;
    public I2.Loc.Localize rank;
    public Text fragmentCount;

    public GameObject origins;
    public GameObject zoneOne;
    public GameObject zoneTwo;
    public GameObject zoneThree;
    public GameObject zoneFour;

    /// <summary>
    /// Used for both the camera tweens and the zone slide. MoveZones waits this same time before
    /// hiding the old zone.
    /// </summary>
    private float moveDuration = 0.5f;
    private float fadeInTime = 1.0f;

    /// <summary>
    /// Camera tweens use only the x of these. The title, game and game-over vectors are also
    /// assigned whole to cameraTarget.
    /// </summary>
    Vector3 titlePosition = Vector3.zero;
    Vector3 menuPosition = new Vector3(-60, 0, 0);
    Vector3 storePosition = new Vector3(60, 0, 0);
    Vector3 getMoreOrbsPosition = new Vector3(120, 0, 0);
    Vector3 gamePosition = new Vector3(0, -40, 0);
    Vector3 gameOverPosition = new Vector3(-60, -40, 0);

    protected ZoneSelect() { }

    /// <summary>
    /// Checks the zones in order and returns the first active one. When none is active, as while
    /// origins is shown, it returns ZoneOne.
    /// </summary>
    public ZoneID CurrentZone()
    {
        if (zoneOne.gameObject.activeInHierarchy)
        {
            return ZoneID.ZoneOne;
        }
        else if (zoneTwo.gameObject.activeInHierarchy)
        {
            return ZoneID.ZoneTwo;
        }
        else if (zoneThree.gameObject.activeInHierarchy)
        {
            return ZoneID.ZoneThree;
        }
        else if (zoneFour.gameObject.activeInHierarchy)
        {
            return ZoneID.ZoneFour;
        }
        return ZoneID.ZoneOne;
    }

    void Start()
    {
        // These subscriptions are never removed.
        Player.OnLevelChanged += UpdateTopBar;
        RealMoneyStore.OnPurchaseCompleted += UpdateTopBar;
        Store.OnPurchaseCompleted += UpdateTopBar;
        SettingsWindow.OnResetGame += UpdateTopBar;
        SettingsWindow.OnResetGame += ResetZonesPositions;

        // Follow is off on the title screen and in the menu handlers. Only StartGame turns it back
        // on.
        Camera.main.GetComponent<UnityStandardAssets._2D.Camera2DFollow>().enabled = false;

        UpdateTopBar();

        menuScreen.SetActive(false);
        storeScreen.SetActive(false);
        gameOver.SetActive(false);
        getMoreOrbsScreen.SetActive(false);

        ZoneID zoneID = Singleton<Player>.Instance.UnlockedZone;

		// Every panel is hidden first so that only the unlocked one is shown. A value outside
		// these five cases leaves all panels hidden.
		origins.SetActive(false);
        zoneOne.SetActive(false);
        zoneTwo.SetActive(false);
        zoneThree.SetActive(false);
        zoneFour.SetActive(false);

        switch (zoneID)
        {
            case ZoneID.Tutorial:
                origins.SetActive(true);
                break;

            case ZoneID.ZoneOne:
                zoneOne.SetActive(true);
                break;

            case ZoneID.ZoneTwo:
                zoneTwo.SetActive(true);
                break;

            case ZoneID.ZoneThree:
                zoneThree.SetActive(true);
                break;

            case ZoneID.ZoneFour:
                zoneFour.SetActive(true);
                break;
        }
    }

    void OnEnable()
    {
        // Alpha is reset to 0 on every enable, so the panel fades in over fadeInTime each time it
        // appears.
        zoneSelectCanvasGroup.alpha = 0;
        zoneSelectCanvasGroup.DOFade(1, fadeInTime);
    }

    void ResetZonesPositions()
    {
        // After a reset only origins is shown, and its anchoredPosition is zeroed to undo any
        // offset left by a slide.
        origins.SetActive(true);
        zoneOne.SetActive(false);
        zoneTwo.SetActive(false);
        zoneThree.SetActive(false);
        zoneFour.SetActive(false);

        origins.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
    }

    public void OnGameCenterButtonPressed()
    {
        Singleton<Analytics>.Instance.Event(Constants.GAEventGUILeaderBoardPressed);
        Singleton<AudioManager>.Instance.Play(Constants.uiAlternateClickSound, 1, 1);
        Singleton<GameCenter>.Instance.ShowLeaderboard();
    }

    public void OnAchievementsButtonPressed()
    {
        Singleton<Analytics>.Instance.Event(Constants.GAEventGUIAchievementsPressed);
        Singleton<AudioManager>.Instance.Play(Constants.uiAlternateClickSound, 1, 1);
        Singleton<GameCenter>.Instance.ShowAchievements();
    }

    public void OnMenuButtonPressed()
    {
        Singleton<Analytics>.Instance.Event(Constants.GAEventGUIMenuPressed);

        Camera.main.transform.DOLocalMoveX(menuPosition.x, moveDuration).SetEase(Ease.InOutQuad);
        Camera.main.GetComponent<UnityStandardAssets._2D.Camera2DFollow>().enabled = false;

        // Example: leaving the menu and reopening it within a second would otherwise let the first
        // DeactivateMenu hide the screen just opened.
        StopDeactivating();

        menuScreen.SetActive(true);

        Singleton<AudioManager>.Instance.Play(Constants.uiButtonClickSound, 1, 1);
    }

    public void OnStoreButtonPressed()
    {
        Singleton<Analytics>.Instance.Event(Constants.GAEventGUIStorePressed);

        Camera.main.transform.DOLocalMoveX(storePosition.x, moveDuration).SetEase(Ease.InOutQuad);
        Camera.main.GetComponent<UnityStandardAssets._2D.Camera2DFollow>().enabled = false;

        StopDeactivating();

        storeScreen.SetActive(true);

        Singleton<AudioManager>.Instance.Play(Constants.uiButtonClickSound, 1, 1);
    }

    public void OnGetMoreOrbsButtonPressed()
    {
        Singleton<Analytics>.Instance.Event(Constants.GAEventGUIRealMoneyStorePressed);

        Camera.main.transform.DOLocalMoveX(getMoreOrbsPosition.x, moveDuration).SetEase(Ease.InOutQuad);
        Camera.main.GetComponent<UnityStandardAssets._2D.Camera2DFollow>().enabled = false;

        StopDeactivating();

        getMoreOrbsScreen.SetActive(true);

        Singleton<AudioManager>.Instance.Play(Constants.uiButtonClickSound, 1, 1);
    }

    public void ReturnFromMenu()
    {
        Camera.main.transform.DOLocalMoveX(titlePosition.x, moveDuration).SetEase(Ease.InOutQuad);

        Singleton<AudioManager>.Instance.Play(Constants.uiAlternateClickSound, 1, 1);

        // Started by name so that StopCoroutine can cancel it.
        StartCoroutine("DeactivateMenu");
    }

    /// <summary>
    /// Stops the pending screen deactivations, which are started by name; a zone slide runs on.
    /// </summary>
    void StopDeactivating()
    {
        StopCoroutine("DeactivateMenu");
        StopCoroutine("DeactivateGameOver");
        StopCoroutine("DeactivateMenuAndGame");
    }

    IEnumerator DeactivateMenu()
    {
        // One second outlasts the 0.5 s camera move, so the screens stay active while the camera
        // leaves them. All three are hidden, whichever one was open.
        yield return new WaitForSeconds(1.0f);

        menuScreen.SetActive(false);
        storeScreen.SetActive(false);
        getMoreOrbsScreen.SetActive(false);

    }

    public void ReturnFromGameOver()
    {
        Singleton<EveryplayHelper>.Instance.MoveFacecamForTitle();
        Singleton<AudioManager>.Instance.OnReturnToTitlescreen();
        
        // Moves the follow target instead of tweening the camera. Camera2DFollow is not turned off
        // here.
        cameraTarget.position = titlePosition;

        StartCoroutine("DeactivateGameOver");
    }

    IEnumerator DeactivateGameOver()
    {
        yield return new WaitForSeconds(1.0f);

        gameOver.SetActive(false);
    }

    public void CleanUpGame()
    {
        // Acts only while a game is active. Orbs and pickups are deleted before the game object is
        // switched off.
        if (game.activeInHierarchy)
        {
            Singleton<OrbController>.Instance.DeleteOrbs();
            Singleton<PickupSpawner>.Instance.DeleteAllPickups();
            game.SetActive(false);
        }
    }

    IEnumerator MoveZones(GameObject currentZone, GameObject newZone, bool movingLeft)
    {
        if (OnMoveStart != null)
            OnMoveStart.Invoke();
        
        Singleton<AudioManager>.Instance.Play(Constants.uiZoneButtonSound, 1, 1);

        var currentZoneRect = currentZone.GetComponent<RectTransform>();
        var newZoneRect = newZone.GetComponent<RectTransform>();

        // The new zone is activated and placed one panel width to the side before the tweens
        // start.
        newZone.SetActive(true);

        Ease easeType = Ease.InOutQuad;

        // movingLeft means the content moves left: the new zone starts at +width and the old one
        // slides to -width. Example with width 1080: the new zone goes from 1080 to 0 and the old
        // one from 0 to -1080.
        if (movingLeft)
        {
            newZoneRect.anchoredPosition = new Vector2(newZoneRect.rect.width, newZoneRect.anchoredPosition.y);

            currentZoneRect.DOLocalMoveX(-currentZoneRect.rect.width, moveDuration).SetEase(easeType);
        }
        else
        {
            newZoneRect.anchoredPosition = new Vector2(-newZoneRect.rect.width, newZoneRect.anchoredPosition.y);

            currentZoneRect.DOLocalMoveX(currentZoneRect.rect.width, moveDuration).SetEase(easeType);
        }

        newZoneRect.DOLocalMoveX(0, moveDuration).SetEase(easeType);

        yield return new WaitForSeconds(moveDuration);

        if (OnMoveComplete != null)
            OnMoveComplete.Invoke();

        // The old zone is hidden only after OnMoveComplete, once the slide time has passed.
        currentZone.SetActive(false);
    }

    public void OnZoneLeftButtonPressed(int zoneID)
    {
        GameObject currentZone;
        GameObject newZone = null;
        Theme theme = Theme.Square;

        // zoneID is the zone being left, and the destination is one step back. Any value other
        // than 1, 2 or 3 is treated as zone four. The theme set is the destination zone's theme.
        switch (zoneID)
        {
            case 1:
                currentZone = zoneOne;
                newZone = origins;
                theme = Theme.Square;
                break;
            case 2:
                currentZone = zoneTwo;
                newZone = zoneOne;
                theme = Theme.Square;
                break;
            case 3:
                currentZone = zoneThree;
                newZone = zoneTwo;
                theme = Theme.Star;
                break;
            default:
                currentZone = zoneFour;
                newZone = zoneThree;
                theme = Theme.Triangle;
                break;
        }

        Singleton<Background>.Instance.ChangeTheme(theme);
        // False: the destination enters from the left.
        StartCoroutine(MoveZones(currentZone, newZone, false));
    }

    public void OnZoneRightButtonPressed(int zoneID)
    {
        GameObject currentZone;
        GameObject newZone;
        Theme theme = Theme.Square;

        // zoneID is the zone being left, with 0 meaning origins. Any value other than 0, 1 or 2
        // moves from zone three to zone four.
        switch (zoneID)
        {
            case 0:
                currentZone = origins;
                newZone = zoneOne;
                theme = Theme.Square;
                break;
            case 1:
                currentZone = zoneOne;
                newZone = zoneTwo;
                theme = Theme.Star;
                break;
            case 2:
                currentZone = zoneTwo;
                newZone = zoneThree;
                theme = Theme.Triangle;
                break;
            default:
                currentZone = zoneThree;
                newZone = zoneFour;
                theme = Theme.Torus;
                break;
        }

        Singleton<Background>.Instance.ChangeTheme(theme);
        StartCoroutine(MoveZones(currentZone, newZone, true));
    }

    public void OnZoneStartButtonPressed(int zoneID)
    {
        Singleton<AudioManager>.Instance.Play(Constants.uiZoneStartButtonSound, 1, 1);
        StartGame((ZoneID)zoneID);
    }

    public void StartGame(ZoneID zoneID)
    {
        // The tutorial sends no start event. Any zone other than one to three is reported as zone
        // four.
        if (zoneID != ZoneID.Tutorial)
        {
            string eventID;

            switch (zoneID)
            {
                case ZoneID.ZoneOne:
                    eventID = Constants.GAEventGameStartedZone1;
                    break;
                case ZoneID.ZoneTwo:
                    eventID = Constants.GAEventGameStartedZone2;
                    break;
                case ZoneID.ZoneThree:
                    eventID = Constants.GAEventGameStartedZone3;
                    break;
                default:
                    eventID = Constants.GAEventGameStartedZone4;
                    break;
            }

            Singleton<Analytics>.Instance.Event(eventID);
        }

        Singleton<EveryplayHelper>.Instance.MoveFacecamForInGame();

        cameraTarget.position = gamePosition;
        Camera.main.GetComponent<UnityStandardAssets._2D.Camera2DFollow>().enabled = true;

        // Example: a new game started within a second of a game over would otherwise be hit by
        // DeactivateMenuAndGame, whose CleanUpGame would switch the new game off.
        StopDeactivating();

        // Clears orbs and pickups left from an earlier game before the game object is switched on.
        CleanUpGame();

        game.SetActive(true);
        gameUIController.SetActive(true);

        Singleton<GameController>.Instance.On(zoneID);
    }

    public void ContinueGame(ZoneID zoneID, int score, int waveNumber)
    {
        // Score and wave are set before StartGame, which ends by calling GameController.On.
        Singleton<GameController>.Instance.Score = score;
        Singleton<GameController>.Instance.waveNumber = waveNumber;
        StartGame(zoneID);
    }

    public void OnGameOver(int score, bool isHighScore, ZoneID zoneID, int waveNumber, bool showGameOver)
	{
		bool anyGoalCompleted = Singleton<Goals>.Instance.HaveGoalsBeenCompletedThisGame();

        // The game-over window appears when a goal was finished this game or the caller asks for
        // it. Otherwise the player goes straight back to the title.
        if (anyGoalCompleted || showGameOver)
        {
            cameraTarget.position = gameOverPosition;
            gameOver.SetActive(true);
            gameOver.GetComponent<GameOverWindow>().Setup(score, isHighScore, zoneID, waveNumber, anyGoalCompleted, showGameOver);
            Singleton<AudioManager>.Instance.OnGameOver();
        }
        else
        {
            // The continue counters are reset only on the direct return to the title.
            GameOverWindow.continuesUsed = 0;
            GameOverWindow.videoWatched = false;

            cameraTarget.position = titlePosition;
            Singleton<AudioManager>.Instance.OnReturnToTitlescreen();
            Singleton<EveryplayHelper>.Instance.MoveFacecamForTitle();

            if (zoneID == ZoneID.Tutorial)
            {
                // Leaving the tutorial swaps origins for zone one and centres zone one on x,
                // keeping its y and z.
                origins.SetActive(false);
                zoneOne.SetActive(true);
                zoneOne.transform.localPosition = new Vector3(0, zoneOne.transform.localPosition.y, zoneOne.transform.localPosition.z);
            }
        }

        UpdateTopBar();
        // In both branches, hiding the menu and cleaning up the game are put off by one second.
        StartCoroutine("DeactivateMenuAndGame");
    }

	IEnumerator DeactivateMenuAndGame()
	{
		yield return new WaitForSeconds(1.0f);

		menuScreen.SetActive(false);
		CleanUpGame();
	}

    /// <summary>
    /// Subscribed in Start to level changes, both purchase events and the game reset, so the bar
    /// refreshes on each of them.
    /// </summary>
    public void UpdateTopBar()
    {
        levelNumber.text = Singleton<Player>.Instance.Level.ToString();

        string term;

        // Any rank other than the four named ones shows the NeoMaster term.
        switch (Singleton<Player>.Instance.GetRank())
        {
            case Rank.Rookie:
                term = Constants.localRankRookie;
                break;
            case Rank.Pro:
                term = Constants.localRankPro;
                break;
            case Rank.Expert:
                term = Constants.localRankExpert;
                break;
            case Rank.Veteran:
                term = Constants.localRankVeteran;
                break;
            default:
                term = Constants.localRankNeoMaster;
                break;
        }

        rank.Term = term;
        fragmentCount.text = Singleton<Player>.Instance.OrbFragments.ToString("N0");
    }
}
