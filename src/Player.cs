using System.IO;
using UnityEngine;

/// <summary>
/// Saved as JSON; a new player starts on level 1 with the tutorial's zone.
/// </summary>
[System.Serializable]
class PlayerData
{
    public int level = 1;
    public int orbFragments;
    public bool hasReviewed;
    public ZoneID unlockedZone = ZoneID.Tutorial;
}

/// <summary>
/// The player's level, orb fragments, review flag and unlocked zone, saved in player.dat.
/// </summary>
public class Player : Singleton<Player>
{
    public delegate void SimpleDelegate();
    public static event SimpleDelegate OnLevelChanged;

    private PlayerData data = new PlayerData();
    private string saveFilePath;

    protected Player() { }

    public int Level
    {
        get { return data.level; }
    }

    public int OrbFragments
    {
        get { return data.orbFragments; }
        set
        {
            data.orbFragments = value;
            Singleton<SaveManager>.Instance.SetDirty();
        }
    }

    public bool HasReviewed
    {
        get { return data.hasReviewed; }
        set
        {
            data.hasReviewed = value;
            Singleton<SaveManager>.Instance.SetDirty();
        }
    }

    public ZoneID UnlockedZone
    {
        get { return data.unlockedZone; }
    }

    /// <summary>
    /// The goals table holds nine levels of goals; the tenth, the top one, has none.
    /// </summary>
    public int MaxLevel()
    {
        return 10;
    }

    /// <summary>
    /// Two levels a rank: 1-2 Rookie, 3-4 Pro, 5-6 Expert, 7-8 Veteran, 9-10 NeoMaster.
    /// </summary>
    public Rank GetRank()
    {
        return (Rank)((data.level - 1) / 2);
    }

    public void CompletedLevel()
    {
        if (data.level >= MaxLevel())
            return;

        data.level++;
        Singleton<Analytics>.Instance.Event(Constants.GAEventPlayerLevelUp + data.level);
        LevelChanged();
    }

    private void Awake()
    {
        saveFilePath = Application.persistentDataPath + "/player.dat";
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
        data = new PlayerData();
        LevelChanged();
    }

    private void LevelChanged()
    {
        if (OnLevelChanged != null)
            OnLevelChanged.Invoke();

        Singleton<SaveManager>.Instance.SetDirty();
    }

    public void Save()
    {
        File.WriteAllText(saveFilePath, JsonUtility.ToJson(data));
    }

    public void Load()
    {
        if (File.Exists(saveFilePath))
        {
            try
            {
                // As in Goals, a malformed file is treated as no save.
                data = JsonUtility.FromJson<PlayerData>(File.ReadAllText(saveFilePath)) ?? data;
            }
            catch (System.ArgumentException)
            {
            }
        }
    }
}
