using GameAnalyticsSDK;

/// <summary>
/// Hands the game's events to GameAnalytics.
/// </summary>
public class Analytics : Singleton<Analytics>
{
    protected Analytics() { }

    /// <summary>
    /// eventId is a design event, its parts separated by colons.
    /// </summary>
    public void Event(string eventId)
    {
        GameAnalytics.NewDesignEvent(eventId);
    }

    public void ResourceEvent(GAResourceFlowType flowType, string currency, int amount, string itemType, string itemId)
    {
        GameAnalytics.NewResourceEvent(flowType, currency, amount, itemType, itemId);
    }
}
