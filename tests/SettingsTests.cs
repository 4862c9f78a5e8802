/*
 * Covers the settings window's volume sliders and reset button and the stats window's formatting,
 * reopening a window by pressing its close and open buttons so it shows the latest values.
 */
using System.IO;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingsTests : SceneTest
{
    private static Slider Slider(string name)
    {
        return Find(name).GetComponent<Slider>();
    }

    [Fact]
    public void MusicVolumeIsSavedAndApplied()
    {
        Press("Menu", "Settings");
        Assert.Equal(1, Slider("Music Volume").value);
        Assert.Equal(1, Slider("Effects Volume").value);

        // Only the music source changes; the value is kept in PlayerPrefs, so the slider shows it
        // on reopening and a restart applies it again.
        Commands.Slide("Music Volume", 0.3f);
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("Music Volume"));
        Assert.Equal(0.3f, Singleton<AudioManager>.Instance.musicSource.volume);
        Assert.Equal(1, Singleton<AudioManager>.Instance.effectsSource.volume);

        Press("Settings Close", "Settings");
        Assert.Equal(0.3f, Slider("Music Volume").value);
        Restart();
        Assert.Equal(0.3f, Singleton<AudioManager>.Instance.musicSource.volume);
    }

    [Fact]
    public void ResetGoesBackToANewPlayer()
    {
        Player.CompletedLevel();
        Player.CompletedLevel();
        Add(Statistic.PickupsCollected, 10);
        // Moving to zone one first lets the test check that reset brings the title back to origins
        // at x 0.
        Press("Origins Right");
        Host.Advance(1);

        // Reset deletes all three saves and returns the player to level 1 with fresh level 1
        // goals.
        Press("Menu", "Settings", "Reset Game");

        foreach (string file in new[] { "player.dat", "goals.dat", "statistics.dat" })
            Assert.False(File.Exists(Path.Combine(dataPath, file)));
        Assert.Equal(1, Player.Level);
        Assert.Equal(0, Singleton<Statistics>.Instance.GetStatistic(Statistic.PickupsCollected));
        for (int i = 1; i <= 3; i++)
            Assert.False(Goals.GetGoalInfo(i).Completed);
        Assert.Equal("GOALS/GOAL_1_1", Goals.GetGoalInfo(1).Description);
        Assert.Equal("1", TextOf("Level Number"));
        Assert.Equal("Rookie", TextOf("Rank"));
        Assert.True(ZoneSelect.origins.activeSelf);
        Assert.False(ZoneSelect.zoneOne.activeSelf);
        Assert.Equal(0, ZoneSelect.origins.GetComponent<RectTransform>().anchoredPosition.x);
    }

    [Fact]
    public void StatsWindowFormatsTimesAndCounts()
    {
        Press("Menu", "Stats");
        Assert.Equal("0 secs", TextOf("Total Time Alive"));

        // 3725 s is 1 h, 2 min and 5 s; 61 s shows the singular forms; counts get a group
        // separator.
        Add(Statistic.TotalTimeAlive, 3725);
        Add(Statistic.LongestTimeAlive, 61);
        Add(Statistic.EnemiesExploded, 12345);
        Press("Stats Close", "Stats");
        Assert.Equal("1 hour 2 mins 5 secs", TextOf("Total Time Alive"));
        Assert.Equal("1 min 1 sec", TextOf("Longest Time Alive"));
        Assert.Equal("12,345", TextOf("Enemies Exploded"));
    }
}
