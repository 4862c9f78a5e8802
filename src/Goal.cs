/// <summary>
/// Unchanging definition of one goal: the level it belongs to, the description term shown for it,
/// whether its statistic must reach a value or only change, and the target value.
/// </summary>
public class Goal
{
    private GoalType goalType;
    private Statistic statistic;
    private int goalValue;
    private int level;
    private string description;

    /// <summary>
    /// goalValue defaults to 1 when omitted, which every PerformTask entry in Goals does.
    /// </summary>
    public Goal(int level, string description, GoalType goalType, Statistic statistic, int goalValue = 1)
    {
        this.level = level;
        this.description = description;
        this.goalType = goalType;
        this.statistic = statistic;
        this.goalValue = goalValue;
    }

    public GoalType GoalType
    {
        get { return goalType; }
    }

    public Statistic Statistic
    {
        get { return statistic; }
    }

    public int GoalValue
    {
        get { return goalValue; }
    }

    public int Level
    {
        get { return level; }
    }

    public string Description
    {
        get { return description; }
    }
}
