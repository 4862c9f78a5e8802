/// <summary>
/// Declares a Singleton subclass that has only a protected constructor and no other members.
/// </summary>
public class Leaderboards : Singleton<Leaderboards> 
{
    protected Leaderboards()
    {
        
    }
}
