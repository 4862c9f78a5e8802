/*
 * Ends runs through ZoneSelect.OnGameOver, then presses buttons by name, advances simulated time
 * with Host.Advance and checks active objects, texts, outline colours and the lines gathered by
 * TakeOutput. GameOverWindow.continuesUsed and videoWatched are static and carry from one game
 * over to the next within a test, so tests set them directly and check what resets them.
 */
using System.Threading;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class GameOverTests : SceneTest
{
    private static GameController Game
    {
        get { return Singleton<GameController>.Instance; }
    }

    /// <summary>
    /// Defaults: zone one, 500 points, a new high score; the fixed 4 is what Game.waveNumber holds
    /// after a continue.
    /// </summary>
    private static void GameOver(int score = 500, ZoneID zone = ZoneID.ZoneOne, bool showGameOver = true)
    {
        ZoneSelect.OnGameOver(score, true, zone, 4, showGameOver);
    }

    private static Color Outline(string name)
    {
        return Find(name).GetComponent<NicerOutline>().effectColor;
    }

    [Fact]
    public void RunWithNothingToShowReturnsToTheTitle()
    {
        Press("Origins Start");
        // Tagged objects let the last assertion check that ending the run destroys them; Unity's
        // == null is true for destroyed objects.
        GameObject orb = new GameObject("Orb") { tag = Constants.playerTag };
        GameObject pickup = new GameObject("Pickup") { tag = Constants.scorePickupTag };
        GameOverWindow.continuesUsed = 2;
        GameOverWindow.videoWatched = true;

        // A tutorial run with showGameOver false shows no screen and goes back to the title at
        // zone one.
        GameOver(zone: ZoneID.Tutorial, showGameOver: false);

        Assert.Equal(0, GameOverWindow.continuesUsed);
        Assert.False(GameOverWindow.videoWatched);
        Assert.False(ZoneSelect.gameOver.activeSelf);
        Assert.Equal(Vector3.zero, ZoneSelect.cameraTarget.position);
        Assert.True(ZoneSelect.zoneOne.activeSelf && !ZoneSelect.origins.activeSelf);
        Assert.Equal(0, ZoneSelect.zoneOne.transform.localPosition.x);
        // The game object is still on at 0.9 s and off by 1.1 s.
        Host.Advance(0.9f);
        Assert.True(ZoneSelect.game.activeSelf);
        Host.Advance(0.2f);
        Assert.False(ZoneSelect.game.activeSelf);
        Assert.True(orb == null && pickup == null);
    }

    [Fact]
    public void GameOverScreenShowsScoreCostAndOffers()
    {
        Player.OrbFragments = 150;
        // The first continue costs 100, which 150 fragments cover; at level 1 the video is
        // offered, not the review.
        ZoneSelect.OnGameOver(12345, true, ZoneID.ZoneOne, 3, true);
        Assert.True(Find("Game Over UI").activeSelf && !Find("Game Over Goals").activeSelf && Find("Everyplay").activeSelf);
        Assert.Equal("12,345", TextOf("Score"));
        Assert.True(Find("New Highscore").activeSelf);
        Assert.Equal("100", TextOf("Continue Cost"));
        Assert.Equal(Color.green, Outline("Continue Text"));
        Assert.Equal(Color.green, Outline("Continue Cost"));
        Assert.Equal("150", TextOf("Fragments"));
        Assert.True(Find("Watch Video").activeSelf && !Find("Leave Review").activeSelf);

        // 50 fragments can't pay, so the outline turns red; at level 3 with no review yet, Leave
        // Review takes the video's place.
        Player.OrbFragments = 50;
        Player.CompletedLevel();
        Player.CompletedLevel();
        ZoneSelect.OnGameOver(10, false, ZoneID.ZoneOne, 1, true);
        Assert.False(Find("New Highscore").activeSelf);
        Assert.Equal(Color.red, Outline("Continue Cost"));
        Assert.True(Find("Leave Review").activeSelf && !Find("Watch Video").activeSelf);

        Player.HasReviewed = true;
        GameOver();
        Assert.True(Find("Watch Video").activeSelf && !Find("Leave Review").activeSelf);
    }

    [Fact]
    public void ContinueWithFragmentsRestartsTheRunAndDoublesTheCost()
    {
        Player.OrbFragments = 250;
        GameOver(500);
        Press("Continue");

        Assert.Equal(150, Player.OrbFragments);
        Assert.Equal(500, Game.Score);
        Assert.Equal(4, Game.waveNumber);
        Assert.True(ZoneSelect.game.activeSelf);
        string output = TakeOutput();
        Assert.Contains("Analytics resource event: Sink 100 frags (inGame, continue)", output);
        Assert.Contains("Analytics event: gameOver:continue:frags", output);
        Host.Advance(1);
        Assert.False(ZoneSelect.gameOver.activeSelf);

        GameOver();
        // Doubled to 200, the cost exceeds the 150 left, so both presses are refused, with one
        // denial sound line between them.
        Assert.Equal("200", TextOf("Continue Cost"));
        Press("Continue");
        Press("Continue");
        Assert.Equal(150, Player.OrbFragments);
        Assert.Single(TakeOutput().Split('\n'), line => line.StartsWith("Sound: UI Zone Unlock Denied"));
        Host.Advance(0.5f);
        Assert.Equal(Vector2.zero, Find("Continue").GetComponent<RectTransform>().anchoredPosition);

        // At 200 continues used the cost reads 10,000, not 100 doubled 200 times, so it is capped.
        GameOverWindow.continuesUsed = 200;
        GameOver();
        Assert.Equal("10,000", TextOf("Continue Cost"));
    }

    [Fact]
    public void VideoContinuesOnlyWhenTheAdFinishesAndIsOfferedOncePerRun()
    {
        // The ad ends well here: the run restarts at 700 and the next game over hides the offer.
        GameOver(700);
        Press("Watch Video");
        Assert.Contains("Analytics event: game:started:zone1", TakeOutput());
        Assert.Equal(700, Game.Score);
        Host.Advance(1);
        Assert.False(ZoneSelect.gameOver.activeSelf);
        GameOver();
        Assert.False(Find("Watch Video").activeSelf);

        Press("Restart");
        // A failed ad starts no game, yet still uses up the run's one offer.
        Advertisement.TestResult = ShowResult.Failed;
        GameOver();
        TakeOutput();
        Press("Watch Video");
        Assert.DoesNotContain("game:started", TakeOutput());
        GameOver();
        Assert.False(Find("Watch Video").activeSelf);
    }

    [Fact]
    public void ReviewRewardsOnlyAfterFiveSecondsAway()
    {
        Player.CompletedLevel();
        Player.CompletedLevel();
        GameOver();
        Press("Leave Review");
        Assert.Contains("Opening https://", TakeOutput());
        // Resuming at once pays nothing; Thread.Sleep waits real time, so the five seconds away
        // are measured by the clock, not by Host.Advance.
        Host.SendApplicationPause(true);
        Host.SendApplicationPause(false);
        Assert.Equal(0, Player.OrbFragments);

        Thread.Sleep(5100);
        Host.SendApplicationPause(true);
        Host.SendApplicationPause(false);
        Assert.Equal(100, Player.OrbFragments);
        Assert.True(Player.HasReviewed);
        Assert.Contains("game:started:zone1", TakeOutput());
        Host.Advance(1);
        Assert.False(ZoneSelect.gameOver.activeSelf);
    }

    [Fact]
    public void RestartAndHome()
    {
        GameOverWindow.continuesUsed = 1;
        GameOverWindow.videoWatched = true;
        GameOver(zone: ZoneID.ZoneTwo);
        // Restart clears the per-run counters and starts the same zone again.
        Press("Restart");
        Assert.Equal(0, GameOverWindow.continuesUsed);
        Assert.False(GameOverWindow.videoWatched);
        Assert.Contains("game:started:zone2", TakeOutput());
        Host.Advance(1);
        Assert.False(ZoneSelect.gameOver.activeSelf);

        GameOver();
        Press("Home");
        Assert.Contains("Music: Title Music", TakeOutput());
        Assert.Equal(Vector3.zero, ZoneSelect.cameraTarget.position);
        Host.Advance(1);
        Assert.False(ZoneSelect.gameOver.activeSelf);
    }

    [Fact]
    public void GoalsPartLightsThisGamesStarsThenApplies()
    {
        // These meet goals 1 and 3 of level 1, so the goals part opens before the score screen and
        // its OK is disabled while stars light.
        Add(Statistic.WavesCompletedThisGame, 1);
        Add(Statistic.TimeAliveThisGame, 20);
        TakeOutput();
        GameOver();
        Assert.True(Find("Game Over Goals").activeSelf && !Find("Game Over UI").activeSelf);
        Assert.Equal("Goals OK can't be pressed now.", Commands.Press("Goals OK"));

        // By 2.4 s only star 1 is lit, by 3.2 s star 3 too, and goal 3 is stored as completed.
        Host.Advance(2.4f);
        Assert.Equal(Color.yellow, Find("Game Over Goals Star 1").GetComponent<Image>().color);
        Assert.Equal(Color.white, Find("Game Over Goals Star 3").GetComponent<Image>().color);
        Assert.Contains("Sound: Goal Completed", TakeOutput());
        Host.Advance(0.8f);
        Assert.Equal(Color.yellow, Find("Game Over Goals Star 3").GetComponent<Image>().color);
        Assert.Equal(Color.white, Find("Game Over Goals Star 2").GetComponent<Image>().color);
        Assert.True(Goals.GetGoalInfo(3).Completed);
        Press("Goals OK");
        Assert.True(Find("Game Over UI").activeSelf);

        // Ten pickups meet the last goal, so the goals part raises the player to level 2; with
        // showGameOver false, OK returns to the title.
        Add(Statistic.PickupsCollected, 10);
        GameOver(showGameOver: false);
        Host.Advance(3.2f);
        Assert.Equal("2", TextOf("Game Over Goals Level"));
        Assert.Contains("Sound: Level Completed", TakeOutput());
        Assert.Equal(2, Player.Level);
        Press("Goals OK");
        Host.Advance(1);
        Assert.False(ZoneSelect.gameOver.activeSelf);
    }
}
