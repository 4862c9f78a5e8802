/// <summary>
/// Holds which index of the goal table fills a slot and whether that goal is done; only the
/// completed flag can change.
/// </summary>
public class CurrentGoal
{
    private int goalID;
    private bool completed;

    public CurrentGoal(int goalID, bool completed)
    {
        this.goalID = goalID;
        this.completed = completed;
    }

    public int GoalID
    {
        get { return goalID; }
    }

    public bool Completed
    {
        get { return completed; }
        set { completed = value; }
    }
}
