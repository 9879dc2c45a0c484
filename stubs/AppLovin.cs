// Stand-in for the AppLovin plugin. There is no ad network here: an ad that is asked for loads at
// once, an ad that is shown is logged, and events go by name to the listener object.
using System.Collections.Generic;
using UnityEngine;

public static class AppLovin
{
    // The reward that the network is set to give for a watched video.
    public static double rewardAmount = 10;
    public static string rewardCurrency = "coins";
    public static bool interstitialPreloaded, rewardedReady;
    static string listener;
    static readonly Queue<string> pending = new Queue<string>();
    static bool sending;

    public static void InitializeSdk() { }

    public static void SetUnityAdListener(string gameObjectName) { listener = gameObjectName; }

    // Like a native plugin's messages, an event sent while another is handled waits its turn.
    static void Send(string ev)
    {
        pending.Enqueue(ev);
        if (sending) return;
        for (sending = true; pending.Count > 0;)
            GameObject.Find(listener)?.SendMessage("onAppLovinEventReceived", pending.Dequeue());
        sending = false;
    }

    public static void PreloadInterstitial() { interstitialPreloaded = true; }

    public static bool HasPreloadedInterstitial() { return interstitialPreloaded; }

    public static void ShowInterstitial()
    {
        interstitialPreloaded = false;
        Debug.Log("AppLovin interstitial shown");
    }

    public static void LoadRewardedInterstitial()
    {
        rewardedReady = true;
        Send("LOADEDREWARDED");
    }

    public static bool IsIncentInterstitialReady() { return rewardedReady; }

    public static void ShowRewardedInterstitial()
    {
        rewardedReady = false;
        Debug.Log("Rewarded video shown");
        Send("REWARDAPPROVEDINFO|" + rewardAmount + "|" + rewardCurrency);
        Send("HIDDENREWARDED");
    }
}
