/*
 * Drives the end-of-run panel. Setup fills in the score, the high-score badge and which buttons
 * show. The player then either pays orb fragments to continue, watches a rewarded ad, leaves a
 * review, restarts or goes home. Each path that resumes or restarts play calls ZoneSelect and then
 * hides this window one second later through the Deactivate coroutine. The continue price depends
 * on the zone and on the static continuesUsed counter. That counter and videoWatched outlive the
 * window and are reset only by the restart and home buttons. Setup must run before any button,
 * since the buttons reuse the zone, score and wave it stores.
 */
using System.Collections;
using DG.Tweening;
using GameAnalyticsSDK;
using UnityEngine;
using UnityEngine.UI;

public class GameOverWindow : MonoBehaviour 
{
    public GameObject gameOverUI;
    public GameObject goalsUI;
    public GameObject everyplayUI;
    public Button continueButton;
    public Text continueText;
    public Text continueCost;
    public GameObject watchVideoButton;
    public GameObject leaveReviewButton;
    public Text score;
    public GameObject newHighscore;
    public GameObject twitterButton;
    public GameObject facebookButton;
    public Text fragCount;

    private ZoneID zoneID;
    private int currentScore;

    /// <summary>
    /// Static, so the count survives the window being hidden and set up again at the next game
    /// over; each paid continue raises the price of the next one.
    /// </summary>
    public static int continuesUsed = 0;
    /// <summary>
    /// Base price per zone, indexed by the integer value of ZoneID, so a zone value above 3 would
    /// throw in ContinueAmount.
    /// </summary>
    private int[] continueAmounts = { 100, 200, 300, 500 };
    private int currentWaveNumber = 1;
    /// <summary>
    /// Set while the shake tween runs, so repeated presses do not stack tweens.
    /// </summary>
    private bool shaking = false;
    /// <summary>
    /// Static, so the ad offer is made once per run across repeated game overs, until restart or
    /// home clears it.
    /// </summary>
    public static bool videoWatched = false;
    private bool showGameOverUI = true;
    private bool reviewing;
    private System.DateTime startReviewTime;

    public void Setup(int score, bool isHighScore, ZoneID zoneID, int waveNumber, bool showGoalsUI, bool showGameOverUI)
    {
        // Stops a Deactivate still pending from an earlier press, so it cannot hide this window a
        // second after it is shown again.
        StopAllCoroutines();
        this.showGameOverUI = showGameOverUI;
        this.score.text = score.ToString("N0");
        newHighscore.SetActive(isHighScore);
        this.zoneID = zoneID;
        currentScore = score;
        currentWaveNumber = waveNumber;
        // When there are goals to show, the goals panel comes first and OnGoalsOKButtonPressed
        // reveals the game-over panel later.
        if(showGoalsUI)
        {
            gameOverUI.SetActive(false);
            goalsUI.SetActive(true);
            everyplayUI.SetActive(false);
        }
        else
        {
            gameOverUI.SetActive(true);
            goalsUI.SetActive(false);
            everyplayUI.SetActive(Singleton<EveryplayHelper>.Instance.IsSupported());
        }

        // Watch Video
        if(videoWatched)
        {
            watchVideoButton.SetActive(false);
        }
        else
        {
            watchVideoButton.SetActive(true);
        }

        // Leave Review
        leaveReviewButton.SetActive(false);
        // From level 3 on, until the player has reviewed, the review button takes the ad button's
        // place, so the two never show together.
        if(!Singleton<Player>.Instance.HasReviewed && Singleton<Player>.Instance.Level >= 3)
        {
            leaveReviewButton.SetActive(true);
            watchVideoButton.SetActive(false);
        }

        // Continue Cost
        continueButton.gameObject.SetActive(true);
        continueCost.text = ContinueAmount().ToString("N0");
        // The outline goes green when the player can afford the continue and red otherwise; for
        // example, 250 fragments against a 300 cost stays red.
        Color outlineColour = Color.red;
        if (Singleton<Player>.Instance.OrbFragments >= ContinueAmount())
        {
            outlineColour = Color.green;
        }
        continueText.gameObject.GetComponent<NicerOutline>().effectColor = outlineColour;
        continueCost.gameObject.GetComponent<NicerOutline>().effectColor = outlineColour;

        UpdateFragCount();
    }

    private void Shake()
    {
        if (!shaking)
        {
            Singleton<AudioManager>.Instance.Play(Constants.uiZoneUnlockDeniedSound);
            // Shakes for half a second; OnComplete clears the flag so the next unaffordable press
            // can shake again.
            continueButton.GetComponent<RectTransform>().DOShakeAnchorPos(0.5f, 25, 10, 90, false, true).OnComplete(ShakeComplete);
            shaking = true;
        }
    }

    private void ShakeComplete()
    {
        shaking = false;
    }

    private void UpdateFragCount()
    {
        fragCount.text = Singleton<Player>.Instance.OrbFragments.ToString("N0");
    }

    private int ContinueAmount()
    {
        // The price is the zone base times one more than the continues used, capped at 10000; for
        // example, base 300 with two continues used costs 300 × 3 = 900.
        return Mathf.Min(10000, continueAmounts[(int)zoneID] * (continuesUsed + 1));
    }

    public void OnContinueButtonPressed()
    {
        int continueAmount = ContinueAmount();
        if (Singleton<Player>.Instance.OrbFragments >= continueAmount)
        {
            Singleton<AudioManager>.Instance.Play(Constants.uiZoneStartButtonSound);
            Singleton<Analytics>.Instance.ResourceEvent(GAResourceFlowType.Sink, Constants.GAResourceCurrencyFrags, continueAmount, Constants.GAResourceItemTypeInGame, Constants.GAResourceItemIDContinue);
            Singleton<Player>.Instance.OrbFragments -= continueAmount;
            UpdateFragCount();
            Singleton<ZoneSelect>.Instance.ContinueGame(zoneID, currentScore, currentWaveNumber);
            // Raised only after the charge, so the cost just paid was the current price and the
            // next Setup shows the higher one.
            continuesUsed++;
            Singleton<Analytics>.Instance.Event(Constants.GAEventGameOverContinueFrags);

            StartCoroutine(Deactivate());
        }
        else
        {
            Shake();
        }
    }

    public void OnEveryplayShareButtonPressed()
    {
        Singleton<EveryplayHelper>.Instance.ShowSharingModal();
        Singleton<Analytics>.Instance.Event(Constants.GAEventGameOverShareVideo);
    }

    public void OnWatchVideoButtonPressed()
    {
        // Marked before the ad result is known, so later Setups hide the button even if the ad
        // fails.
        videoWatched = true;
        Singleton<AudioManager>.Instance.Play(Constants.uiZoneStartButtonSound);
        // These are static events, and each handler below removes both subscriptions, so a later
        // ad shown elsewhere does not resume this game.
        Ads.OnRewardedAdFinished += VideoWatched;
        Ads.OnRewardedAdFailed += VideoFailed;
        Singleton<Ads>.Instance.ShowRewardedAd();
        Singleton<Analytics>.Instance.Event(Constants.GAEventGameOverContinueVideo);
    }

    public void OnLeaveReviewButtonPressed()
    {
        reviewing = true;
        startReviewTime = System.DateTime.Now;
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.neoduo");
        Singleton<Analytics>.Instance.Event(Constants.GAEventGameOverReviewStarted);
    }

    /// <summary>
    /// Unity calls this on pause and on resume. A return more than five seconds after the store
    /// page opened counts as a completed review; an earlier return leaves reviewing set and waits
    /// for the next resume.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if(reviewing)
        {
            if (!pauseStatus)
            {
                System.TimeSpan timeSinceStart = System.DateTime.Now - startReviewTime;
                if(timeSinceStart.TotalSeconds > 5)
                {
                    ReviewSuccess();
                }
            }
        }
    }

    private void ReviewSuccess()
    {
        reviewing = false;
        // Setting HasReviewed keeps the review button hidden in every later Setup; the player then
        // gets 100 fragments and play resumes without a continue charge.
        Singleton<Player>.Instance.HasReviewed = true;

        Singleton<AudioManager>.Instance.Play(Constants.uiZoneStartButtonSound);

        int reward = 100;

        Singleton<Player>.Instance.OrbFragments += reward;
        Singleton<Analytics>.Instance.ResourceEvent(GAResourceFlowType.Source, Constants.GAResourceCurrencyFrags, reward, Constants.GAResourceItemTypeReward, "review");
        UpdateFragCount();
        Singleton<ZoneSelect>.Instance.ContinueGame(zoneID, currentScore, currentWaveNumber);
        Singleton<Analytics>.Instance.Event(Constants.GAEventGameOverReviewCompleted);

        StartCoroutine(Deactivate());
    }

    private void VideoWatched()
    {
        Ads.OnRewardedAdFinished -= VideoWatched;
        Ads.OnRewardedAdFailed -= VideoFailed;
        // A finished ad resumes the run at no cost, and continuesUsed is left unchanged.
        Singleton<ZoneSelect>.Instance.ContinueGame(zoneID, currentScore, currentWaveNumber);

        StartCoroutine(Deactivate());
    }

    private void VideoFailed()
    {
        Ads.OnRewardedAdFinished -= VideoWatched;
        Ads.OnRewardedAdFailed -= VideoFailed;
    }

    public void OnGoalsOKButtonPressed()
    {
        Singleton<AudioManager>.Instance.Play(Constants.uiZoneButtonSound);
        if (showGameOverUI)
        {
            gameOverUI.SetActive(true);
            goalsUI.SetActive(false);
            everyplayUI.SetActive(Singleton<EveryplayHelper>.Instance.IsSupported());
        }
        else
        {
            OnHomeButtonPressed();
        }
    }

    public void OnRestartButtonPressed()
    {
        // A fresh run resets the continue price and the ad offer.
        continuesUsed = 0;
        videoWatched = false;
        Singleton<AudioManager>.Instance.Play(Constants.uiZoneButtonSound);
        Singleton<ZoneSelect>.Instance.StartGame(zoneID);
        StartCoroutine(Deactivate());
    }

    private bool IsTwitterShareServiceAvailable()
    {
        return false;
    }

    private bool IsFBShareServiceAvailable()
    {
        return false;
    }

    public void OnHomeButtonPressed()
    {
        continuesUsed = 0;
        videoWatched = false;
        Singleton<AudioManager>.Instance.Play(Constants.uiZoneButtonSound);
        Singleton<ZoneSelect>.Instance.ReturnFromGameOver();
    }

    public void OnTwitterShareButtonPressed()
    {
    }

    public void OnFacebookShareButtonPressed()
    {
    }

    void FinishedSharing(VoxelBusters.NativePlugins.eShareResult _result)
    {
        Debug.Log("Sharing Complete");
    }

    IEnumerator Deactivate()
    {
        yield return new WaitForSeconds(1f);
        gameObject.SetActive(false);
    }
}
