/*
 * Fills the statistics panel from the Statistics singleton every time the panel is enabled. The
 * two time statistics are treated as whole seconds and spelled out in hours, minutes and seconds.
 * All other values are shown as grouped integers.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatsWindow : MonoBehaviour
{
    public Text totalTimeAliveValue;
    public Text longestTimeAliveValue;
    public Text gamesPlayedValue;
    public Text furthestWaveValue;
    public Text wavesCompletedValue;
    public Text pickupsCollectedValue;
    public Text wallBouncesValue;
    public Text enemiesExplodedValue;
    public Text orbWithOrbCollisionsValue;
    public Text orbWithEnemyCollisionsValue;
    public Text enemiesGeneratedValue;
    public Text closeCallsValue;
    public Text escapeBouncesValue;

    void OnEnable()
    {
        UpdateWindow();
    }

    private void UpdateWindow()
    {
        totalTimeAliveValue.text = ConvertToFormattedTime(GetStatistic(Statistic.TotalTimeAlive));
        longestTimeAliveValue.text = ConvertToFormattedTime(GetStatistic(Statistic.LongestTimeAlive));
        gamesPlayedValue.text = GetStatisticAsString(Statistic.GamesPlayed);
        furthestWaveValue.text = GetStatisticAsString(Statistic.FurthestWave);
        wavesCompletedValue.text = GetStatisticAsString(Statistic.WavesCompleted);
        pickupsCollectedValue.text = GetStatisticAsString(Statistic.PickupsCollected);
        wallBouncesValue.text = GetStatisticAsString(Statistic.WallBounces);
        enemiesExplodedValue.text = GetStatisticAsString(Statistic.EnemiesExploded);
        orbWithOrbCollisionsValue.text = GetStatisticAsString(Statistic.OrbWithOrbCollisions);
        orbWithEnemyCollisionsValue.text = GetStatisticAsString(Statistic.OrbWithEnemyCollisions);
        enemiesGeneratedValue.text = GetStatisticAsString(Statistic.EnemiesGenerated);
        closeCallsValue.text = GetStatisticAsString(Statistic.CloseCalls);
        escapeBouncesValue.text = GetStatisticAsString(Statistic.EscapeBounces);
    }

    /// <summary>
    /// Splits the seconds by integer division. Hours and minutes are dropped when zero, but seconds
    /// always appear. Example: 3725 gives 1 hour with 125 left, then 2 mins and 5 secs, so "1 hour
    /// 2 mins 5 secs". 3600 gives "1 hour 0 secs", and 0 gives "0 secs".
    /// </summary>
    private string ConvertToFormattedTime(int totalSecs)
    {
        int hours = totalSecs / 3600;
        int remainingSecs = totalSecs - hours * 3600;
        int mins = remainingSecs / 60;
        remainingSecs = remainingSecs - mins * 60;
        int secs = remainingSecs;

        string result = string.Empty;

        if (hours > 0)
        {
            result += hours.ToString();

            // The unit is singular only for exactly 1. The trailing space separates this part from
            // the next one.
            if (hours == 1)
                result += " hour ";
            else
                result += " hours ";
        }

        if (mins > 0)
        {
            result += mins.ToString();

            if (mins == 1)
                result += " min ";
            else
                result += " mins ";
        }

        result += secs.ToString();

        if (secs == 1)
            result += " sec";
        else
            result += " secs";

        return result;
    }

    private int GetStatistic(Statistic statistic)
    {
        return Singleton<Statistics>.Instance.GetStatistic(statistic);
    }

    /// <summary>
    /// N0 uses the current culture's group separators and no decimals, so 12345 shows as "12,345"
    /// under an English culture.
    /// </summary>
    private string GetStatisticAsString(Statistic statistic)
    {
        return Singleton<Statistics>.Instance.GetStatistic(statistic).ToString("N0");
    }
}
