/// <summary>
/// Defines the enumerations the rest of the game shares: enemy shapes, background colours, game and
/// tutorial flow states, tracked statistics, zones, score periods, ranks, power-ups, themes and
/// title menu states. No member has an explicit value, so each member's number is its position
/// counted from zero; ZoneID.Tutorial, for example, is 4. Inserting or reordering members changes
/// those numbers for any code or saved data that stores them as integers.
/// </summary>
public enum EnemyType {
    Square,
    Star,
    Triangle,
    SmallTriangle,
    Torus,
}

public enum BackgroundColour
{
    Blue,
    Magenta,
    Yellow,
    Cyan,
    Red,
}

public enum GameState
{
    Off,
    On,
    WaitingToStart,
    WaveIntro,
    Running,
    GameOver,
    Paused,
    Tutorial,
	TutorialEnded,
}

public enum Modifier {
    OrbSpeedUp,
    ExtraOrb,
}

public enum GoalType {
    ReachValue,
    PerformTask,
}

public enum Statistic
{
    TotalTimeAlive,
    LongestTimeAlive,
    GamesPlayed,
    FurthestWave,
    WavesCompleted,
    PickupsCollected,
    WallBounces,
    EnemiesExploded,
    OrbWithOrbCollisions,
    OrbWithEnemyCollisions,
    EnemiesGenerated,
    CloseCalls,
    EscapeBounces,

    // Per game
    PickupsCollectedThisGame,
    WavesCompletedThisGame,
    TimeAliveThisGame,
}

public enum ZoneID {
    ZoneOne,
    ZoneTwo,
    ZoneThree,
    ZoneFour,
    Tutorial,
}

public enum ScoreType {
    Alltime,
    Today,
}

public enum Rank {
    Rookie,
    Pro,
    Expert,
    Veteran,
    NeoMaster,
}

public enum PowerUpType {
    Shield,
    FreezeEnemies,
    OrbFragments,
    InvertControls,
    SpeedUpEnemies,
}

public enum Theme {
    Square,
    Triangle,
    Star,
    Torus,
}

public enum TutorialState {
    Start,
    LearnMovement1,
    LearnMovement2,
    AvoidEnemy1,
    AvoidEnemy2,
    OrbFragments1,
    OrbFragments2,
    Pickups1,
    Pickups2,
    Explosion,
    End,
    Inactive,
}

public enum NeoDuoState {
	Titlescreen,
	ZoneSelect
}
