/*
 * Tests AdsManager and GameManager through the stub engine and plugins. The constructor clears the
 * static scene, resets AdsManager's static instance and banner registry, then builds fresh "Ads"
 * and "Game" objects as Example does. Each test calls AdsManager directly or sends messages by
 * name, then checks the stub flags, PlayerPrefs and Application.loadedLevelName. Static event
 * handlers are removed before asserting, so later tests start uncounted.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// One class, so that the tests, which share the engine's and the plugins' static state, run in turn.
public class JobsTest
{
    readonly AdsManager ads;
    readonly GameObject game;
    int interstitialsShown;

    public JobsTest()
    {
        // The copy is needed because Destroy removes each object from the scene list, and changing
        // a List during foreach throws.
        foreach (GameObject go in GameObject.scene.ToArray())
            UnityEngine.Object.Destroy(go);
        // xUnit makes a new instance per test, but static fields keep values from earlier tests,
        // so they are reset here.
        AdsManager.instance = null;
        AdsManager.registerdBanners.Clear();
        ads = new GameObject("Ads").AddComponent<AdsManager>();
        game = new GameObject("Game").AddComponent<GameManager>().gameObject;
    }

    GoogleMobileAdBanner Banner => AdsManager.registerdBanners["Menu_Ads"];

    void CountInterstitial() { interstitialsShown++; }

    [Fact]
    public void StartUp()
    {
        Assert.True(Banner.IsOnScreen);
        Assert.True(GoogleMobileAd.IsInterstitialReady);
        Assert.True(ads.isRewardAdReady);
        // With the flag cleared, a second AdsManager must leave it false and its own object must
        // be gone from the scene.
        GoogleMobileAd.IsInterstitialReady = false;
        new GameObject("Ads").AddComponent<AdsManager>();
        Assert.Same(ads, AdsManager.instance);
        Assert.Equal(new[] { ads.gameObject, game }, GameObject.scene);
        Assert.False(GoogleMobileAd.IsInterstitialReady);
    }

    [Fact]
    public void HideAndShowBanner()
    {
        ads.HideBanner();
        Assert.False(Banner.IsOnScreen);
        ads.ShowBanner();
        Assert.True(Banner.IsOnScreen);
        Banner.IsLoaded = false;
        ads.HideBanner();
        Assert.False(Banner.ShowOnLoad);
    }

    [Fact]
    public void Interstitial()
    {
        GoogleMobileAd.OnInterstitialOpened += CountInterstitial;
        ads.ShowInterstitial();
        Assert.Equal(1, interstitialsShown);
        Assert.True(GoogleMobileAd.IsInterstitialReady);
        // With no ad ready, the second call shows nothing, and the flag comes back true because
        // the stub loads at once.
        GoogleMobileAd.IsInterstitialReady = false;
        ads.ShowInterstitial();
        GoogleMobileAd.OnInterstitialOpened -= CountInterstitial;
        Assert.Equal(1, interstitialsShown);
        Assert.True(GoogleMobileAd.IsInterstitialReady);
    }

    [Fact]
    public void RewardedVideoLoads()
    {
        List<bool> told = new List<bool>();
        Action<bool> listen = told.Add;
        AdsManager.onRewardVideoLoadedEvent += listen;
        AppLovin.rewardedReady = false;
        ads.ShowAppLovinIncentivizedAd();
        Assert.True(AppLovin.rewardedReady);
        // told gets true from the load above, then false, then true.
        ads.gameObject.SendMessage("onAppLovinEventReceived", "LOADREWARDEDFAILED");
        Assert.False(ads.isRewardAdReady);
        ads.gameObject.SendMessage("onAppLovinEventReceived", "LOADEDREWARDED");
        AdsManager.onRewardVideoLoadedEvent -= listen;
        Assert.True(ads.isRewardAdReady);
        Assert.Equal(new[] { true, false, true }, told);
    }

    [Fact]
    public void WatchedVideoAddsReward()
    {
        // PlayerPrefs outlives each test, so the stub's reward of 10 is checked against the
        // earlier value.
        float coins = PlayerPrefs.GetFloat("coins");
        ads.ShowAppLovinIncentivizedAd();
        Assert.Equal(coins + 10, PlayerPrefs.GetFloat("coins"));
    }

    [Fact]
    public void BackReturnsToFirstScene()
    {
        Application.loadedLevelName = "Level";
        game.SendMessage("Update");
        Assert.Equal("Level", Application.loadedLevelName);
        // GetKeyDown also needs lastKey to differ; only Example updates it, so it stays None here.
        Input.heldKey = KeyCode.Escape;
        game.SendMessage("Update");
        Input.heldKey = KeyCode.None;
        Assert.Equal("Menu", Application.loadedLevelName);

        Application.loadedLevelName = "Level";
        GoogleMobileAd.OnInterstitialOpened += CountInterstitial;
        game.SendMessage("OnClickback");
        GoogleMobileAd.OnInterstitialOpened -= CountInterstitial;
        Assert.Equal(1, interstitialsShown);
        Assert.Equal("Menu", Application.loadedLevelName);
    }
}
