/// <summary>
/// Holds the game's shared constants in one static class: names of scene objects, PlayerPrefs keys,
/// scene paths, tags, a layer name, leaderboard IDs, sound names, localisation term keys, and
/// GameAnalytics item and event IDs. Every member is const, so C# copies each value into the code
/// that reads it at compile time, and every assembly that uses a value must be rebuilt to see a
/// change. The class has no state or methods, and nothing in it checks that a value matches a name
/// set up elsewhere.
/// </summary>
public static class Constants {
    // Game related
    public const float defaultCameraSize = 11.49933f;

    // Object names
    public const string vectorGridName = "Vector Grid";
    /// <summary>
    /// Each name is a complete string with its spaces, so any lookup that compares strings exactly
    /// fails after a change of case or spacing.
    /// </summary>
    public const string leftRebounderName = "Left Rebounder";
    public const string rightRebounderName = "Right Rebounder";
    public const string topRebounderName = "Top Rebounder";
    public const string bottomRebounderName = "Bottom Rebounder";
    public const string objectPoolsName = "Object Pools";
    /// <summary>
    /// From here to InGameCanvasName the constant names start with a capital letter, unlike the
    /// rest of the class, so callers must spell them exactly as declared.
    /// </summary>
    public const string GameControllerName = "Game Controller";
    public const string OrbControllerName = "Orb Controller";
    public const string CameraFollowPointName = "Camera Follow Point";
    /// <summary>
    /// The value is Camera Target, without the UI in the constant's name, so searching for the text
    /// UI Camera Target finds nothing.
    /// </summary>
    public const string UICameraTargetName = "Camera Target";
    public const string InGameCanvasName = "InGame Canvas";
    public const string enemySpawnerName = "Enemy Spawner";
    public const string pickupSpawnerName = "Pickup Spawner";
    public const string gravityWellName = "Gravity Well";
    public const string backgroundName = "Background";
    public const string enemyParentName = "Enemies";
    public const string adsName = "Ads";

    // PlayerPrefs
    public const string musicVolumePrefName = "Music Volume";
    public const string effectsVolumePrefName = "Effects Volume";
    public const string showTutorialPrefName = "Show Tutorial";

    // Scene paths
    public const string titleScenePath = "Scenes/Title";
    public const string gameScenePath = "Scenes/Game";

    // Tags
    public const string rebounderTag = "Rebounder";
    public const string enemyTag = "Enemy";
    /// <summary>
    /// playerTag has the same text as playerLayerName below, but the two are separate constants, so
    /// changing one leaves the other as it is.
    /// </summary>
    public const string playerTag = "Player";
    public const string scorePickupTag = "Score Pickup";
    public const string powerUpPickupTag = "PowerUp Pickup";

    // Names
    public const string orb1Name = "Player Orb 1";
    public const string orb2Name = "Player Orb 2";

    // Layer names
    public const string playerLayerName = "Player";

    // LeaderBoard IDs
    public const string leaderBoardZoneOneID = "ZONE_ONE";
    public const string leaderBoardZoneTwoID = "ZONE_TWO";
    public const string leaderBoardZoneThreeID = "ZONE_THREE";
    public const string leaderBoardZoneFourID = "ZONE_FOUR";

    // Audio names
    public const string bounceSound = "Bounce";
    public const string chargePickupCollectedSound = "Charge Pickup Collected";
    public const string orbFragmentCollectedSound = "Orb Fragment Collected";
    public const string playerExplodeSound = "Player Explode";
    public const string goalCompletedSound = "Goal Completed";
    public const string levelCompletedSound = "Level Completed";
    public const string enemyExplodeSound = "Enemy Explode";
    public const string playerSpawnChargeSound = "Player Spawn Charge";
    public const string playerSpawnSound = "Player Spawn";
    public const string endWaveChargeSound = "End Wave Charge";
    public const string endWaveExplosionSound = "End Wave Explosion";
    public const string uiButtonClickSound = "UI Button Click";
    public const string uiAlternateClickSound = "UI Alternate Click";
    public const string uiZoneUnlockDeniedSound = "UI Zone Unlock Denied";
    public const string uiZoneUnlockAcceptSound = "UI Zone Unlock Accept";
    /// <summary>
    /// The stored text is UI Zone Start Click, not the constant's own wording, so a search for
    /// Start Button in the values finds nothing.
    /// </summary>
    public const string uiZoneStartButtonSound = "UI Zone Start Click";
    public const string uiZoneButtonSound = "UI Zone Button Click";
    public const string uiStoreBuyButtonSound = "UI Store Buy Button Click";

    // Localisation Identifiers
    public const string localRankRookie = "RANKS/ROOKIE";
    public const string localRankPro = "RANKS/PRO";
    public const string localRankExpert = "RANKS/EXPERT";
    public const string localRankVeteran = "RANKS/VETERAN";
    public const string localRankNeoMaster = "RANKS/NEO_MASTER";

    /// <summary>
    /// These three keys have no category prefix, unlike the RANKS, INGAME, TUTORIAL, GOALS and
    /// HINTS keys around them.
    /// </summary>
    public const string localNewHighScore = "NEW_HIGHSCORE";
    public const string localGoalCompleted = "GOAL_COMPLETED";
    public const string localLevelUp = "LEVEL_UP";
    
    public const string localEnemiesSpeedIncreased = "INGAME/ENEMIES_SPEED_INCREASED";
    public const string localFreezeActivated = "INGAME/FREEZE_ACTIVATED";
    public const string localMegaFragmentCollected = "INGAME/MEGA_FRAGMENT_COLLECTED";
    public const string localNeoControlsInverted = "INGAME/NEO_CONTROLS_INVERTED";
    public const string localShieldActivated = "INGAME/SHIELD_ACTIVATED";

    /// <summary>
    /// The tutorial keys count down from 5 to 1, and the last one uses the singular ORB in both its
    /// name and its value, so it breaks the PICKUP_n_ORBS pattern of the other four.
    /// </summary>
    public const string localPickup5Orbs = "TUTORIAL/PICKUP_5_ORBS";
	public const string localPickup4Orbs =  "TUTORIAL/PICKUP_4_ORBS";
    public const string localPickup3Orbs = "TUTORIAL/PICKUP_3_ORBS";
    public const string localPickup2Orbs = "TUTORIAL/PICKUP_2_ORBS";
    public const string localPickup1Orb = "TUTORIAL/PICKUP_1_ORB";

    // Goal localisation identifiers
    public const string localGoal_1_1 = "GOALS/GOAL_1_1";
    public const string localGoal_1_2 = "GOALS/GOAL_1_2";
    public const string localGoal_1_3 = "GOALS/GOAL_1_3";

    public const string localGoal_2_1 = "GOALS/GOAL_2_1";
    public const string localGoal_2_2 = "GOALS/GOAL_2_2";
    public const string localGoal_2_3 = "GOALS/GOAL_2_3";

    public const string localGoal_3_1 = "GOALS/GOAL_3_1";
    public const string localGoal_3_2 = "GOALS/GOAL_3_2";
    public const string localGoal_3_3 = "GOALS/GOAL_3_3";

    public const string localGoal_4_1 = "GOALS/GOAL_4_1";
    public const string localGoal_4_2 = "GOALS/GOAL_4_2";
    public const string localGoal_4_3 = "GOALS/GOAL_4_3";
    
    public const string localGoal_5_1 = "GOALS/GOAL_5_1";
    public const string localGoal_5_2 = "GOALS/GOAL_5_2";
    public const string localGoal_5_3 = "GOALS/GOAL_5_3";

    public const string localGoal_6_1 = "GOALS/GOAL_6_1";
    public const string localGoal_6_2 = "GOALS/GOAL_6_2";
    public const string localGoal_6_3 = "GOALS/GOAL_6_3";

    public const string localGoal_7_1 = "GOALS/GOAL_7_1";
    public const string localGoal_7_2 = "GOALS/GOAL_7_2";
    public const string localGoal_7_3 = "GOALS/GOAL_7_3";

    public const string localGoal_8_1 = "GOALS/GOAL_8_1";
    public const string localGoal_8_2 = "GOALS/GOAL_8_2";
    public const string localGoal_8_3 = "GOALS/GOAL_8_3";

    public const string localGoal_9_1 = "GOALS/GOAL_9_1";
    public const string localGoal_9_2 = "GOALS/GOAL_9_2";
    public const string localGoal_9_3 = "GOALS/GOAL_9_3";

    // Hint identifiers
    public const string localHint1 = "HINTS/HINT1";
    public const string localHint2 = "HINTS/HINT2";
    public const string localHint3 = "HINTS/HINT3";
    public const string localHint4 = "HINTS/HINT4";
    public const string localHint5 = "HINTS/HINT5";
    public const string localHint6 = "HINTS/HINT6";
    public const string localHint7 = "HINTS/HINT7";
    public const string localHint8 = "HINTS/HINT8";
    public const string localHint9 = "HINTS/HINT9";
    public const string localHint10 = "HINTS/HINT10";

    // Hint title identifiers
    public const string localHint1Title = "HINTS/HINT1TITLE";
    public const string localHint2Title = "HINTS/HINT2TITLE";
    public const string localHint3Title = "HINTS/HINT3TITLE";
    public const string localHint4Title = "HINTS/HINT4TITLE";
    public const string localHint5Title = "HINTS/HINT5TITLE";
    public const string localHint6Title = "HINTS/HINT6TITLE";
    public const string localHint7Title = "HINTS/HINT7TITLE";
    public const string localHint8Title = "HINTS/HINT8TITLE";
    public const string localHint9Title = "HINTS/HINT9TITLE";
    public const string localHint10Title = "HINTS/HINT10TITLE";

    // GameAnalytics constants
    public const string GAResourceItemTypeReward = "reward";
    public const string GAResourceItemTypePurchase = "purchase";
    public const string GAResourceItemTypeZoneUnlock = "zoneUnlock";
    public const string GAResourceItemTypeUpgrade = "upgrade";
    public const string GAResourceItemTypeInGame = "inGame";
    
    public const string GAResourceItemIDOrbFrag = "orbFrag";
    public const string GAResourceItemIDMegaFrag = "megaFrag";
    public const string GAResourceItemIDVideoAd = "videoAd";

    /// <summary>
    /// Unlock item IDs start at zone2; none is declared for zone1.
    /// </summary>
    public const string GAResourceItemIDZone2 = "zone2";
    public const string GAResourceItemIDZone3 = "zone3";
    public const string GAResourceItemIDZone4 = "zone4";

    public const string GAResourceItemIDUpgradePowerUp = "powerUpFreq";
    public const string GAResourceItemIDUpgradeFragSpawn = "fragSpawn";
    public const string GAResourceItemIDUpgradeFreeze = "freeze";
    public const string GAResourceItemIDUpgradeShield = "shield";

    /// <summary>
    /// These four orb pack IDs hold the same text as GABusinessItemIDSmallOrbs to
    /// GABusinessItemIDHugeOrbs below, but they are separate constants, so editing one set leaves
    /// the other unchanged.
    /// </summary>
    public const string GAResourceItemIDSmallOrbs = "smallOrbs";
    public const string GAResourceItemIDMediumOrbs = "mediumOrbs";
    public const string GAResourceItemIDLargeOrbs = "largeOrbs";
    public const string GAResourceItemIDHugeOrbs = "hugeOrbs";

    public const string GAResourceItemIDContinue = "continue";


    public const string GAResourceCurrencyFrags = "frags";

    public const string GABusinessCartStore = "store";
    /// <summary>
    /// This has the same text as GAResourceCurrencyFrags, and the two noAds constants below also
    /// share one value; equal text, separate constants.
    /// </summary>
    public const string GABusinessItemTypeFrags = "frags";
    public const string GABusinessItemTypeNoAds = "noAds";
    public const string GABusinessItemIDNoAds = "noAds";
    public const string GABusinessItemIDSmallOrbs = "smallOrbs";
    public const string GABusinessItemIDMediumOrbs = "mediumOrbs";
    public const string GABusinessItemIDLargeOrbs = "largeOrbs";
    public const string GABusinessItemIDHugeOrbs = "hugeOrbs";

    /// <summary>
    /// Each event ID splits at its colons into three parts.
    /// </summary>
    public const string GAEventAdSimpleRequest = "ads:simple:request";

    public const string GAEventAdRewardedRequest = "ads:rewarded:request";
    public const string GAEventAdRewardedCompleted = "ads:rewarded:completed";

    public const string GAEventGameOverContinueFrags = "gameOver:continue:frags";
    public const string GAEventGameOverContinueVideo = "gameOver:continue:video";
    public const string GAEventGameOverShareVideo = "gameOver:share:video";
    public const string GAEventGameOverReviewStarted = "gameOver:review:started";
    public const string GAEventGameOverReviewCompleted = "gameOver:review:completed";

    /// <summary>
    /// Unlike the other event IDs this one ends with a colon, so its third part is empty until a
    /// value is appended; appending 5 gives player:levelUp:5.
    /// </summary>
    public const string GAEventPlayerLevelUp = "player:levelUp:";

    public const string GAEventGUILeaderBoardPressed = "gui:leaderBoard:pressed";
    public const string GAEventGUIAchievementsPressed = "gui:achievements:pressed";
    public const string GAEventGUIStorePressed = "gui:store:pressed";
    public const string GAEventGUIRealMoneyStorePressed = "gui:realMoneyStore:pressed";
    public const string GAEventGUIMenuPressed = "gui:menu:pressed";
    /// <summary>
    /// Store button events end in the item name rather than in pressed, unlike the gui events
    /// above.
    /// </summary>
    public const string GAEventGUIStoreNoAdsPressed = "gui:store:noAds";
    public const string GAEventGUIStoreSmallOrbsPressed = "gui:store:smallOrbs";
    public const string GAEventGUIStoreMediumOrbsPressed = "gui:store:mediumOrbs";
    public const string GAEventGUIStoreLargeOrbsPressed = "gui:store:largeOrbs";
    public const string GAEventGUIStoreHugeOrbsPressed = "gui:store:hugeOrbs";

    /// <summary>
    /// Both tutorial event IDs end in completed, so only the middle part, started or finished,
    /// tells them apart.
    /// </summary>
    public const string GAEventTutorialStarted = "tutorial:started:completed";
    public const string GAEventTutorialFinished = "tutorial:finished:completed";

    // Event identifiers for starts per zone
    public const string GAEventGameStartedZone1 = "game:started:zone1";
    public const string GAEventGameStartedZone2 = "game:started:zone2";
    public const string GAEventGameStartedZone3 = "game:started:zone3";
    public const string GAEventGameStartedZone4 = "game:started:zone4";
}
