/*
 * Tracks the three goals the player must finish to level up and stores which of them are done.
 * SetupGoals picks three consecutive entries of the goal table from the player's level. Load then
 * overwrites their completed flags from a JSON file. While play goes on, the static
 * statistic-changed event marks goals as pending in goalsCompletedThisGame. ApplyCompletedGoals
 * commits the pending goals, and when all three are done it levels the player up and picks the
 * next three. At the maximum level the goals are placeholders, and every query reports nothing
 * done or returns null.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Holds only the three completed flags and no goal IDs, because SetupGoals derives the IDs from
/// the player level.
/// </summary>
[System.Serializable]
class GoalsData
{
    public bool goalOneCompleted;
    public bool goalTwoCompleted;
    public bool goalThreeCompleted;
}

public class Goals : Singleton<Goals>
{
    private CurrentGoal[] currentGoals;
    private string saveFilePath;
    /// <summary>
    /// Goals met during the current game that ApplyCompletedGoals has not yet committed to
    /// currentGoals.
    /// </summary>
    private List<int> goalsCompletedThisGame = new List<int>();

    /// <summary>
    /// Three goals per level in slot order, so a goal's index is (level − 1) × 3 + slot; level 4
    /// uses indices 9, 10 and 11.
    /// </summary>
    private Goal[] goals = new Goal[]
    {
        new Goal(1, Constants.localGoal_1_1, GoalType.ReachValue, Statistic.WavesCompletedThisGame, 1),
        new Goal(1, Constants.localGoal_1_2, GoalType.ReachValue, Statistic.PickupsCollected, 10),
        new Goal(1, Constants.localGoal_1_3, GoalType.ReachValue, Statistic.TimeAliveThisGame, 20),

        new Goal(2, Constants.localGoal_2_1, GoalType.ReachValue, Statistic.WavesCompleted, 5),
        new Goal(2, Constants.localGoal_2_2, GoalType.ReachValue, Statistic.PickupsCollectedThisGame, 10),
        new Goal(2, Constants.localGoal_2_3, GoalType.PerformTask, Statistic.WallBounces),

        new Goal(3, Constants.localGoal_3_1, GoalType.ReachValue, Statistic.WavesCompletedThisGame, 2),
        new Goal(3, Constants.localGoal_3_2, GoalType.PerformTask, Statistic.OrbWithOrbCollisions),
        new Goal(3, Constants.localGoal_3_3, GoalType.ReachValue, Statistic.TotalTimeAlive, 300),

        new Goal(4, Constants.localGoal_4_1, GoalType.ReachValue, Statistic.WavesCompletedThisGame, 4),
        new Goal(4, Constants.localGoal_4_2, GoalType.ReachValue, Statistic.GamesPlayed, 50),
        new Goal(4, Constants.localGoal_4_3, GoalType.ReachValue, Statistic.EnemiesExploded, 200),

        new Goal(5, Constants.localGoal_5_1, GoalType.ReachValue, Statistic.TimeAliveThisGame, 120),
        new Goal(5, Constants.localGoal_5_2, GoalType.PerformTask, Statistic.CloseCalls),
        new Goal(5, Constants.localGoal_5_3, GoalType.ReachValue, Statistic.TotalTimeAlive, 600),

        new Goal(6, Constants.localGoal_6_1, GoalType.ReachValue, Statistic.TotalTimeAlive, 1800),
        new Goal(6, Constants.localGoal_6_2, GoalType.ReachValue, Statistic.OrbWithOrbCollisions, 20),
        new Goal(6, Constants.localGoal_6_3, GoalType.ReachValue, Statistic.CloseCalls, 15),

        new Goal(7, Constants.localGoal_7_1, GoalType.ReachValue, Statistic.WavesCompletedThisGame, 7),
        new Goal(7, Constants.localGoal_7_2, GoalType.ReachValue, Statistic.GamesPlayed, 100),
        new Goal(7, Constants.localGoal_7_3, GoalType.ReachValue, Statistic.EnemiesExploded, 500),

        new Goal(8, Constants.localGoal_8_1, GoalType.ReachValue, Statistic.TimeAliveThisGame, 300),
        new Goal(8, Constants.localGoal_8_2, GoalType.ReachValue, Statistic.OrbWithEnemyCollisions, 50),
        new Goal(8, Constants.localGoal_8_3, GoalType.ReachValue, Statistic.WallBounces, 50),

        new Goal(9, Constants.localGoal_9_1, GoalType.ReachValue, Statistic.WavesCompletedThisGame, 9),
        new Goal(9, Constants.localGoal_9_2, GoalType.ReachValue, Statistic.EnemiesExploded, 1000),
        new Goal(9, Constants.localGoal_9_3, GoalType.ReachValue, Statistic.CloseCalls, 50),
    };

    protected Goals()
    {
        
    }

    /// <summary>
    /// goalNumber is 1-based, and anything outside 1 to 3 gives -1.
    /// </summary>
    public int GetGoalID(int goalNumber)
    {
        if(goalNumber < 1 || goalNumber > 3)
        {
            return -1;
        }

        return currentGoals[goalNumber - 1].GoalID;
    }

    /// <summary>
    /// Looks only at pending goals, not committed ones, and is always false at the maximum level.
    /// </summary>
    public bool HaveGoalsBeenCompletedThisGame()
    {
        if(Singleton<Player>.Instance.Level == Singleton<Player>.Instance.MaxLevel())
        {
            return false;
        }

        if(goalsCompletedThisGame.Count > 0)
        {
            return true;
        }
        return false;
    }

    public bool IsGoalCompletedThisGame(int goalID)
    {
        return goalsCompletedThisGame.Contains(goalID);
    }

    private void Awake()
    {
        // Because goals are built in Awake, SetupGoals needs the Player and Statistics singletons
        // to be usable this early.
        saveFilePath = Application.persistentDataPath + "/goals.dat";
        Statistics.OnStatisticChanged += StatisticChanged;
        SetupGoals();
    }

	void OnEnable ()
	{
        // Runs after Awake, so saved flags replace the ones SetupGoals computed; a missing or
        // unreadable file keeps the computed ones.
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
        // Goals are rebuilt from the current level and statistics, so ReachValue goals that are
        // already met stay completed.
        SetupGoals();
    }

    public void Save()
    {
        // Only committed flags are written; pending goals in goalsCompletedThisGame are not saved.
        GoalsData goalsData = new GoalsData();
        goalsData.goalOneCompleted = currentGoals[0].Completed;
        goalsData.goalTwoCompleted = currentGoals[1].Completed;
        goalsData.goalThreeCompleted = currentGoals[2].Completed;

        File.WriteAllText(saveFilePath, JsonUtility.ToJson(goalsData));
    }

    public void Load()
    {
        if (File.Exists(saveFilePath))
        {
            GoalsData goalsData = null;
            try
            {
                goalsData = JsonUtility.FromJson<GoalsData>(File.ReadAllText(saveFilePath));
            }
            catch (System.ArgumentException)
            {
                goalsData = null;
            }

            if (goalsData != null)
            {
                currentGoals[0].Completed = goalsData.goalOneCompleted;
                currentGoals[1].Completed = goalsData.goalTwoCompleted;
                currentGoals[2].Completed = goalsData.goalThreeCompleted;
            }
        }
    }

    private void SetupGoals()
    {
        currentGoals = new CurrentGoal[3];

        if (Singleton<Player>.Instance.Level == Singleton<Player>.Instance.MaxLevel())
        {
            // At the maximum level, IDs 0, 1 and 2 are placeholders; the public methods check for
            // the maximum level before reading them.
            currentGoals[0] = new CurrentGoal(0, false);
            currentGoals[1] = new CurrentGoal(1, false);
            currentGoals[2] = new CurrentGoal(2, false);
        }
        else
        {

            // Level must be 1 to 9 here, or the indices fall outside the 27-entry table; for
            // example, level 2 gives offset 3 and goals 3, 4 and 5.
            int goalOffset = (Singleton<Player>.Instance.Level - 1) * 3;
            
            currentGoals[0] = new CurrentGoal(goalOffset, false);
            currentGoals[1] = new CurrentGoal(goalOffset + 1, false);
            currentGoals[2] = new CurrentGoal(goalOffset + 2, false);

            // ReachValue goals whose statistic already meets the target start completed, such as 7
            // waves completed against goal 3's target of 5; PerformTask goals are completed only
            // by a later statistic change.
            foreach (var currentGoal in currentGoals)
            {
                if (goals[currentGoal.GoalID].GoalType == GoalType.ReachValue)
                {
                    if (Singleton<Statistics>.Instance.GetStatistic(goals[currentGoal.GoalID].Statistic) >= goals[currentGoal.GoalID].GoalValue)
                    {
                        currentGoal.Completed = true;
                    }
                }
            }
        }

        Singleton<SaveManager>.Instance.SetDirty();
    }

    public bool AreAllGoalsCompleted()
    {
        if (Singleton<Player>.Instance.Level == Singleton<Player>.Instance.MaxLevel())
        {
            return false;
        }

        bool allCompleted = true;

        foreach (var currentGoal in currentGoals)
        {
            // A goal counts as done if it is committed or pending this game.
            if (!currentGoal.Completed && !goalsCompletedThisGame.Contains(currentGoal.GoalID))
            {
                allCompleted = false;
            }
        }

        return allCompleted;
    }

    public GoalInfo GetGoalInfo(int goalNumber)
    {
        if (Singleton<Player>.Instance.Level == Singleton<Player>.Instance.MaxLevel())
        {
            return null;
        }

        if(goalNumber < 1 || goalNumber > 3)
        {
            return null;
        }

        if(currentGoals == null)
        {
            return null;
        }

        return new GoalInfo(goals[currentGoals[goalNumber - 1].GoalID].Description,
            currentGoals[goalNumber - 1].Completed);
    }

    private void StatisticChanged(Statistic statistic, int newValue)
    {
        if (Singleton<Player>.Instance.Level == Singleton<Player>.Instance.MaxLevel())
        {
            return;
        }

        foreach (var currentGoal in currentGoals)
        {
            // Skipping committed and pending goals means each goal notifies at most once per game.
            if(!currentGoal.Completed && !goalsCompletedThisGame.Contains(currentGoal.GoalID))
            {
                if (goals[currentGoal.GoalID].Statistic == statistic)
                {
                    bool taskComplete = false;
                    switch (goals[currentGoal.GoalID].GoalType)
                    {
                        // if a statistic reaching a certain value
                        case GoalType.ReachValue:
                            if (newValue >= goals[currentGoal.GoalID].GoalValue)
                            {
                                taskComplete = true;
                            }
                            break;
                        // Any change to the matched statistic completes a PerformTask goal,
                        // whatever its new value.
                        case GoalType.PerformTask:
                            // the task was performed
                            taskComplete = true;
                            break;
                    }

                    if (taskComplete)
                    {
                        goalsCompletedThisGame.Add(currentGoal.GoalID);
                        Singleton<NotificationManager>.Instance.AddNotification(Constants.localGoalCompleted, Color.green);
                        // Checked after the Add so the goal just met counts; completing the last
                        // of the three plays the level-up sound instead of the goal sound.
                        if (AreAllGoalsCompleted())
                        {
                            Singleton<NotificationManager>.Instance.AddNotification(Constants.localLevelUp, new Color(1f, 0.48235294118f, 0f));
                            Singleton<AudioManager>.Instance.Play(Constants.levelCompletedSound);
                        }
                        else
                        {
                            Singleton<AudioManager>.Instance.Play(Constants.goalCompletedSound);
                        }
                        Singleton<SaveManager>.Instance.SetDirty();
                    }
                }
            }
        }
    }

    public void ApplyCompletedGoals()
    {
        foreach (var completedGoalID in goalsCompletedThisGame)
        {
            foreach (var goal in currentGoals)
            {
                if (!goal.Completed && completedGoalID == goal.GoalID)
                {
                    goal.Completed = true;
                }
            }
        }

        // Cleared before the all-done check, which still passes because the goals were just
        // committed.
        goalsCompletedThisGame.Clear();

        if(AreAllGoalsCompleted())
        {
            Singleton<Player>.Instance.CompletedLevel();
            // SetupGoals reads the player level, so it runs after CompletedLevel to pick goals for
            // whatever level that leaves.
            SetupGoals();
        }

        Singleton<SaveManager>.Instance.SetDirty();
    }
}
