// Stand-ins for the outside services the game talks to; none of them is here, so each prints what it
// is asked to do:
// - GameAnalyticsSDK.GameAnalytics, the analytics service (its enums are src/GameAnalyticsSDK/GEnums.cs);
// - Everyplay, the video-recording and sharing service;
// - UnityEngine.Advertisements, Unity Ads, the ad service;
// - VoxelBusters.NativePlugins, the sharing plug-in (its share result).
using System;

namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        public static void NewDesignEvent(string eventName)
        {
            Console.WriteLine("Analytics event: " + eventName);
        }

        public static void NewResourceEvent(GAResourceFlowType flowType, string currency, float amount, string itemType, string itemId)
        {
            Console.WriteLine("Analytics resource event: " + flowType + " " + amount + " " + currency + " (" + itemType + ", " + itemId + ")");
        }
    }
}

public class Everyplay
{
    /// <summary>
    /// The stand-in answers as a supported device would.
    /// </summary>
    public static bool IsSupported()
    {
        return true;
    }

    public static void ShowSharingModal()
    {
        Console.WriteLine("Everyplay: the sharing screen opens");
    }

    public static void FaceCamSetPreviewPositionX(int x)
    {
        Console.WriteLine("Everyplay: face cam preview x " + x);
    }

    public static void FaceCamSetPreviewPositionY(int y)
    {
        Console.WriteLine("Everyplay: face cam preview y " + y);
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished,
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        /// <summary>
        /// What the next ad ends with; only a test sets another result. Host.Reset puts it back.
        /// </summary>
        public static ShowResult TestResult = ShowResult.Finished;

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Console.WriteLine("Ad: " + placementId + " shown, " + TestResult);
            showOptions.resultCallback?.Invoke(TestResult);
        }
    }
}

namespace VoxelBusters.NativePlugins
{
    public enum eShareResult
    {
        CLOSED,
        COMPLETED,
    }
}
