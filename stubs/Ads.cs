// Plain stand-in for the ad SDK (ConsoliAds and its two store wrappers): no network, no ads on
// screen. Each call prints one line; the rewarded video always completes and raises
// onRewardedVideoAdShownEvent; after removeAds ("RemoveAds" = 1) no interstitial, banner or exit ad
// shows.
using System;
using StandIn;
using UnityEngine;

namespace ConsoliDLL
{
    /// <summary>What the two store wrappers share.</summary>
    internal static class AdNetwork
    {
        public static void Call(string call)
        {
            bool removed = PlayerPrefs.GetInt("RemoveAds") == 1;
            Host.Print("[ads] " + call + (removed ? ": not shown, ads removed" : ""));
        }

        public static void Log(string screen) { Host.Print("[ads] logScreen: " + screen); }

        public static void RewardedVideo()
        {
            Host.Print("[ads] showRewardedVideo: watched to the end");
            ConsoliAds.RewardedVideoShown();
        }

        public static void RemoveAds()
        {
            PlayerPrefs.SetInt("RemoveAds", 1);
            Host.Print("[ads] removeAds");
        }
    }
}

public class ConsoliAds : MonoBehaviour
{
    public static ConsoliAds Instance;
    public static event Action onRewardedVideoAdShownEvent;
    public string rateUsURL;
    public string moreFunURL;

    void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void LogScreen(string screen) { ConsoliDLL.AdNetwork.Log(screen); }
    public string RateUsURL() { return rateUsURL; }
    public string MoreFunURL() { return moreFunURL; }
    internal static void RewardedVideoShown() { onRewardedVideoAdShownEvent?.Invoke(); }
}

public static class ConsoliGSSUtills
{
    public static void logScreen(string screen) { ConsoliDLL.AdNetwork.Log(screen); }
    public static void showBanner() { ConsoliDLL.AdNetwork.Call("showBanner"); }
    public static void hideBanner() { ConsoliDLL.AdNetwork.Call("hideBanner"); }
    public static void showAd(int place) { ConsoliDLL.AdNetwork.Call("showAd(" + place + ")"); }
    public static void showExitAd() { ConsoliDLL.AdNetwork.Call("showExitAd"); }
    public static void showRewardedVideo() { ConsoliDLL.AdNetwork.RewardedVideo(); }
    public static void removeAds() { ConsoliDLL.AdNetwork.RemoveAds(); }
}

public static class ConsoliPELDERIXUtills
{
    public static void logScreen(string screen) { ConsoliDLL.AdNetwork.Log(screen); }
    public static void showRewardedVideo() { ConsoliDLL.AdNetwork.RewardedVideo(); }
    public static void removeAds() { ConsoliDLL.AdNetwork.RemoveAds(); }
}
