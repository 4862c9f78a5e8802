/// <summary>
/// Read-only pair of a goal's description and completed flag, which Goals.GetGoalInfo hands to the
/// UI.
/// </summary>
public class GoalInfo
{
    private string description;
    private bool completed;

    public GoalInfo(string description, bool completed)
    {
        this.description = description;
        this.completed = completed;
    }

    public string Description
    {
        get { return description; }
    }

    public bool Completed
    {
        get { return completed; }
    }
}
