using System.IO;
using UnityEngine;

/// <summary>
/// Saved as JSON: one value per Statistic member, at the index of its value.
/// </summary>
[System.Serializable]
class StatisticsData
{
    public int[] values;
}

/// <summary>
/// The player's statistics, saved in statistics.dat. Each change is announced, so that goals can
/// complete on it.
/// </summary>
public class Statistics : Singleton<Statistics>
{
    public delegate void StatisticDelegate(Statistic statistic, int newValue);
    public static event StatisticDelegate OnStatisticChanged;

    private int[] values = NewValues();
    private string saveFilePath;

    protected Statistics() { }

    private static int[] NewValues()
    {
        return new int[System.Enum.GetValues(typeof(Statistic)).Length];
    }

    public int GetStatistic(Statistic statistic)
    {
        return values[(int)statistic];
    }

    public void AddToStatistic(Statistic statistic, int amount)
    {
        values[(int)statistic] += amount;

        if (OnStatisticChanged != null)
            OnStatisticChanged.Invoke(statistic, values[(int)statistic]);

        Singleton<SaveManager>.Instance.SetDirty();
    }

    private void Awake()
    {
        saveFilePath = Application.persistentDataPath + "/statistics.dat";
    }

    void OnEnable()
    {
        Load();
    }

    private void OnDisable()
    {
        Save();
    }

    public void DeleteSave()
    {
        if (File.Exists(saveFilePath))
        {
            File.Delete(saveFilePath);
        }
        values = NewValues();
        Singleton<SaveManager>.Instance.SetDirty();
    }

    public void Save()
    {
        StatisticsData statisticsData = new StatisticsData();
        statisticsData.values = values;

        File.WriteAllText(saveFilePath, JsonUtility.ToJson(statisticsData));
    }

    public void Load()
    {
        if (File.Exists(saveFilePath))
        {
            StatisticsData statisticsData = null;
            try
            {
                // As in Goals, a malformed file is treated as no save.
                statisticsData = JsonUtility.FromJson<StatisticsData>(File.ReadAllText(saveFilePath));
            }
            catch (System.ArgumentException)
            {
                statisticsData = null;
            }

            if (statisticsData != null && statisticsData.values != null)
            {
                System.Array.Copy(statisticsData.values, values, Mathf.Min(values.Length, statisticsData.values.Length));
            }
        }
    }
}
