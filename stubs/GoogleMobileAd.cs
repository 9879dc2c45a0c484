// Stand-in for the Google Mobile Ads plugin. There is no ad network here: an ad that is asked for
// loads at once, and an ad that is shown is logged.
using System;
using UnityEngine;

public enum GADBannerSize { SMART_BANNER }

public class GoogleMobileAdBanner
{
    public bool IsLoaded = true, IsOnScreen, ShowOnLoad = true;

    public void Show() { IsOnScreen = true; Debug.Log("Banner shown"); }

    public void Hide() { IsOnScreen = false; Debug.Log("Banner hidden"); }
}

public static class GoogleMobileAd
{
    public static event Action OnInterstitialLoaded, OnInterstitialClosed, OnInterstitialOpened, OnInterstitialFailedLoading;
    public static bool IsInited, IsInterstitialReady;

    public static void Init() { IsInited = true; }

    public static void StartInterstitialAd() { LoadInterstitialAd(); }

    public static void LoadInterstitialAd()
    {
        IsInterstitialReady = true;
        OnInterstitialLoaded?.Invoke();
    }

    public static void ShowInterstitialAd()
    {
        IsInterstitialReady = false;
        Debug.Log("Interstitial shown");
        OnInterstitialOpened?.Invoke();
        OnInterstitialClosed?.Invoke();
    }

    public static GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
    {
        return new GoogleMobileAdBanner();
    }
}
