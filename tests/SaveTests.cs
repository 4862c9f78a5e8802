/*
 * Checks that player, goals and statistics saves are written to their files under dataPath and
 * read back by Restart, and that a broken goals file is ignored.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SaveTests : SceneTest
{
    [Fact]
    public void SavesLastAcrossARestart()
    {
        Player.OrbFragments = 250;
        Player.HasReviewed = true;
        Add(Statistic.WavesCompletedThisGame, 1);
        Add(Statistic.PickupsCollected, 10);
        Add(Statistic.TimeAliveThisGame, 20);
        // The first apply reaches level 2; the wall bounce then meets level 2's third goal, which
        // the second apply stores.
        Goals.ApplyCompletedGoals();
        Add(Statistic.WallBounces, 1);
        Goals.ApplyCompletedGoals();
        Host.Step();

        Assert.Contains("\"level\":2,\"orbFragments\":250,\"hasReviewed\":true", File.ReadAllText(Path.Combine(dataPath, "player.dat")));
        Assert.Contains("\"goalThreeCompleted\":true", File.ReadAllText(Path.Combine(dataPath, "goals.dat")));
        Assert.Contains("[0,0,0,0,0,10,1,0,0,0,0,0,0,0,1,20]", File.ReadAllText(Path.Combine(dataPath, "statistics.dat")));

        Restart();
        Assert.Equal(2, Player.Level);
        Assert.Equal(250, Player.OrbFragments);
        Assert.True(Player.HasReviewed);
        Assert.Equal(10, Singleton<Statistics>.Instance.GetStatistic(Statistic.PickupsCollected));
        Assert.True(Goals.GetGoalInfo(3).Completed);
        Assert.Equal("250", TextOf("Fragment Count"));
    }

    [Fact]
    public void MalformedGoalsSaveIsIgnored()
    {
        Add(Statistic.PickupsCollected, 10);
        // Goal 2 is complete again from the pickups kept in the statistics save, while nothing is
        // taken from the broken file.
        Restart("goals.dat", "{ not json");

        Assert.False(Goals.GetGoalInfo(1).Completed);
        Assert.True(Goals.GetGoalInfo(2).Completed);
    }
}
