using UnityEngine;

/// <summary>
/// Opens the platform's leaderboard and achievements screens.
/// </summary>
public class GameCenter : Singleton<GameCenter>
{
    protected GameCenter() { }

    public void ShowLeaderboard()
    {
        Social.ShowLeaderboardUI();
    }

    public void ShowAchievements()
    {
        Social.ShowAchievementsUI();
    }
}
