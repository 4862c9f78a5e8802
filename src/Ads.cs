using UnityEngine.Advertisements;

/// <summary>
/// Shows the rewarded video through Unity Ads and tells whether the player watched it to the end.
/// </summary>
public class Ads : Singleton<Ads>
{
    public delegate void SimpleDelegate();
    public static event SimpleDelegate OnRewardedAdFinished;
    public static event SimpleDelegate OnRewardedAdFailed;

    private const string rewardedPlacementId = "rewardedVideo";

    protected Ads() { }

    public void ShowRewardedAd()
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = RewardedAdResult;
        Advertisement.Show(rewardedPlacementId, options);
    }

    /// <summary>
    /// A skipped ad counts as failed: only a finished one earns the reward.
    /// </summary>
    private void RewardedAdResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            if (OnRewardedAdFinished != null)
                OnRewardedAdFinished.Invoke();
        }
        else if (OnRewardedAdFailed != null)
        {
            OnRewardedAdFailed.Invoke();
        }
    }
}
