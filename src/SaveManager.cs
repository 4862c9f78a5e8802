/// <summary>
/// Gathers the changes of a frame into one save of the player, goals and statistics.
/// </summary>
public class SaveManager : Singleton<SaveManager>
{
    private bool dirty;

    protected SaveManager() { }

    public void SetDirty()
    {
        dirty = true;
    }

    private void LateUpdate()
    {
        if (dirty)
        {
            dirty = false;
            Singleton<Player>.Instance.Save();
            Singleton<Goals>.Instance.Save();
            Singleton<Statistics>.Instance.Save();
        }
    }
}
