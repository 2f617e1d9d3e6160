// Stands in for the AppLovin SDK's Unity plugin (static class AppLovin): it loads and shows
// interstitials and rewarded videos and reports their events, as strings, to the listener object's
// onAppLovinEventReceived.
using UnityEngine;

public static class AppLovin
{
    static bool s_isInit;
    static string s_listenerName;
    static bool s_isInterstitialLoaded;
    static bool s_isRewardedLoaded;

    public static void InitializeSdk()
    {
        s_isInit = true;
    }

    public static void SetUnityAdListener(string objectName)
    {
        s_listenerName = objectName;
    }

    public static void LoadRewardedInterstitial()
    {
        if (!s_isInit)
        {
            SendEvent("LOADREWARDEDFAILED");
            return;
        }
        s_isRewardedLoaded = true;
        SendEvent("LOADEDREWARDED");
    }

    public static void PreloadInterstitial()
    {
        if (!s_isInit)
        {
            SendEvent("LOADINTERFAILED");
            return;
        }
        s_isInterstitialLoaded = true;
        SendEvent("LOADEDINTER");
    }

    public static bool HasPreloadedInterstitial()
    {
        return s_isInterstitialLoaded;
    }

    public static void ShowInterstitial()
    {
        if (!s_isInterstitialLoaded)
            return;
        s_isInterstitialLoaded = false;
        SendEvent("DISPLAYEDINTER");
        AdPlayback.Play("AppLovin interstitial", () => SendEvent("HIDDENINTER"));
    }

    public static bool IsIncentInterstitialReady()
    {
        return s_isRewardedLoaded;
    }

    // The video is watched to the end: the reward is approved, then the video hides.
    public static void ShowRewardedInterstitial()
    {
        if (!s_isRewardedLoaded)
            return;
        s_isRewardedLoaded = false;
        AdPlayback.Play("AppLovin rewarded video", () =>
        {
            SendEvent("REWARDAPPROVEDINFO");
            SendEvent("HIDDENREWARDED");
        });
    }

    static void SendEvent(string strEvent)
    {
        if (s_listenerName == null)
            return;
        GameObject listener = GameObject.Find(s_listenerName);
        if (listener != null)
            listener.SendMessage("onAppLovinEventReceived", strEvent);
    }
}
