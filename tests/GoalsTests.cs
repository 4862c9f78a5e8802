/*
 * Adds to statistics and checks how Goals reacts: completion within a game, sounds, notifications,
 * applying goals, level-ups and ranks. GetGoalInfo takes a slot of the current level,
 * IsGoalCompletedThisGame a goal ID.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GoalsTests : SceneTest
{
    [Fact]
    public void StatisticCompletesThisLevelsGoalOncePerGame()
    {
        // Nine pickups fall short of the ten the pickups goal asks for.
        Add(Statistic.PickupsCollected, 9);
        Assert.False(Goals.HaveGoalsBeenCompletedThisGame());

        Add(Statistic.PickupsCollected, 1);
        Assert.True(Goals.IsGoalCompletedThisGame(1));
        Assert.Equal("Goal completed!", TextOf("Notification"));
        Assert.Equal(Color.green, Find("Notification").GetComponent<UnityEngine.UI.Text>().color);
        Assert.Contains("Sound: Goal Completed", TakeOutput());

        // The extra pickup meets no new goal and the wave completes goal 1, so exactly one goal
        // sound follows.
        Add(Statistic.PickupsCollected, 1);
        Add(Statistic.WavesCompletedThisGame, 1);
        Assert.Single(TakeOutput().Split('\n'), line => line.StartsWith("Sound: Goal Completed"));

        // The last goal plays the level sound instead of the goal sound; the level-up notice shows
        // after about 6 s and is gone 2 s later.
        Add(Statistic.TimeAliveThisGame, 20);
        string output = TakeOutput();
        Assert.Contains("Sound: Level Completed", output);
        Assert.DoesNotContain("Goal Completed", output);
        Host.Advance(6.1f);
        Assert.Equal("Level up!", TextOf("Notification"));
        Host.Advance(2);
        Assert.False(Find("Notification").activeSelf);
    }

    [Fact]
    public void PerformTaskGoalCompletesOnAnyChange()
    {
        Restart("player.dat", PlayerSave(2));
        Add(Statistic.WallBounces, 1);
        Assert.True(Goals.IsGoalCompletedThisGame(Goals.GetGoalID(3)));
    }

    [Fact]
    public void ApplyingAllThreeGoalsLevelsUpAndSetsUpTheNextLevel()
    {
        int levelChanges = 0;
        Player.OnLevelChanged += () => levelChanges++;
        Add(Statistic.WavesCompleted, 5);
        Add(Statistic.WavesCompletedThisGame, 1);
        Add(Statistic.PickupsCollected, 10);
        Add(Statistic.TimeAliveThisGame, 20);

        Goals.ApplyCompletedGoals();

        Assert.Equal(2, Player.Level);
        Assert.Equal(1, levelChanges);
        Assert.Contains("Analytics event: player:levelUp:2", TakeOutput());
        // The slots now hold level 2's goals, and the first of them already counts as completed.
        Assert.Equal("GOALS/GOAL_2_1", Goals.GetGoalInfo(1).Description);
        Assert.True(Goals.GetGoalInfo(1).Completed);
        Assert.False(Goals.GetGoalInfo(2).Completed);
        Assert.False(Goals.HaveGoalsBeenCompletedThisGame());
    }

    [Fact]
    public void ApplyingTwoOfThreeGoalsKeepsTheLevel()
    {
        Add(Statistic.WavesCompletedThisGame, 1);
        Add(Statistic.TimeAliveThisGame, 20);

        // With slot 2 unmet nothing levels up, yet the met slots 1 and 3 stay completed.
        Goals.ApplyCompletedGoals();

        Assert.Equal(1, Player.Level);
        Assert.Equal(new[] { true, false, true }, new[] { 1, 2, 3 }.Select(i => Goals.GetGoalInfo(i).Completed));
    }

    [Fact]
    public void TopLevelHasNoGoalsAndRanksGoTwoLevelsEach()
    {
        Assert.Equal("RANKS/ROOKIE", ZoneSelect.rank.Term);
        // A rank is read before any level-up and after each of ten CompletedLevel calls: ranks
        // change every two levels and the level stops at 10.
        var ranks = new[] { Player.GetRank() }.Concat(Enumerable.Range(0, 10).Select(_ =>
        {
            Player.CompletedLevel();
            return Player.GetRank();
        }));
        Assert.Equal(new[] { Rank.Rookie, Rank.Rookie, Rank.Pro, Rank.Pro, Rank.Expert, Rank.Expert, Rank.Veteran, Rank.Veteran,
            Rank.NeoMaster, Rank.NeoMaster, Rank.NeoMaster }, ranks.ToArray());
        Assert.Equal(10, Player.Level);
        Assert.Equal("RANKS/NEO_MASTER", ZoneSelect.rank.Term);

        // At level 10 there are no goals: statistics complete nothing and play no sound.
        Restart();
        Add(Statistic.WallBounces, 1);
        Add(Statistic.WavesCompletedThisGame, 9);
        Assert.Null(Goals.GetGoalInfo(1));
        Assert.False(Goals.HaveGoalsBeenCompletedThisGame());
        Assert.False(Goals.AreAllGoalsCompleted());
        Assert.DoesNotContain("Sound", TakeOutput());
        Assert.Equal("Neo Master", TextOf("Rank"));
    }
}
