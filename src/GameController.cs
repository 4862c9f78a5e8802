using UnityEngine;

/// <summary>
/// Holds the running game's zone, score and wave. It lives on the object named "Game Controller",
/// which stays active. The game-play itself (orbs, enemies, waves) is not part of these scripts.
/// </summary>
public class GameController : Singleton<GameController>
{
    public int waveNumber = 1;

    private int score;
    private ZoneID zoneID;

    protected GameController() { }

    public int Score
    {
        get { return score; }
        set { score = value; }
    }

    public void On(ZoneID zoneID)
    {
        this.zoneID = zoneID;
    }

    /// <summary>
    /// BackgroundColour holds one colour per zone, in ZoneID order.
    /// </summary>
    public Color GetCurrentGameColour()
    {
        switch ((BackgroundColour)zoneID)
        {
            case BackgroundColour.Blue:
                return Color.blue;
            case BackgroundColour.Magenta:
                return Color.magenta;
            case BackgroundColour.Yellow:
                return Color.yellow;
            case BackgroundColour.Cyan:
                return Color.cyan;
            default:
                return Color.red;
        }
    }
}
