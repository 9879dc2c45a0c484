/*
 * Keeps one ad controller alive across scene loads that shows AdMob banners and interstitials and
 * AppLovin interstitials and rewarded videos. Awake keeps only the first instance, initializes
 * AdMob if needed, shows this scene's banner, starts interstitials and then initializes AppLovin.
 * The AdMob interstitial handlers request a new ad after one opens, closes or fails to load.
 * AppLovin reports through string messages to onAppLovinEventReceived, which updates
 * isRewardAdReady, raises onRewardVideoLoadedEvent and adds rewards to PlayerPrefs. Banners are
 * cached in a static dictionary keyed by scene and object name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    public static AdsManager instance = null;

    public static event System.Action<bool> onRewardVideoLoadedEvent;

    [HideInInspector]
    public bool isRewardAdReady;

    public GADBannerSize size = GADBannerSize.SMART_BANNER;
    public TextAnchor anchor = TextAnchor.LowerCenter;

    /// <summary>
    /// Static, so the cache is shared by every instance and outlives scene loads; the getter
    /// creates it on first use.
    /// </summary>
    private static Dictionary<string, GoogleMobileAdBanner> _registerdBanners;
    public static Dictionary<string, GoogleMobileAdBanner> registerdBanners
    {
        get
        {
            if (_registerdBanners == null)
                
                _registerdBanners = new Dictionary<string, GoogleMobileAdBanner>();
            return _registerdBanners;
        }
    }

    public string sceneBannerId
    {
        get
        {
            // For a scene "Menu" and an object "Ads" the key is "Menu_Ads", so each scene gets its
            // own banner entry.
            return Application.loadedLevelName + "_" + gameObject.name;
        }
    }

    protected AdsManager()
    {
    }

    void OnEnable()
    {
        //Listen to events from the Google Mobile SDK:
        GoogleMobileAd.OnInterstitialLoaded += HandleOnInterstitialLoaded;
        //intertitial close event
        GoogleMobileAd.OnInterstitialClosed += OnInterstisialsClosed;
        //intertitial opened event
        GoogleMobileAd.OnInterstitialOpened += OnInterstisialsOpen;
        //intertitial failed to load event
        GoogleMobileAd.OnInterstitialFailedLoading += OnInterstitialFailedToLoad;
    }
    /// <summary>
    /// Removes the same four handlers OnEnable added, so a disabled object receives no interstitial
    /// events.
    /// </summary>
    void OnDisable()
    {
        GoogleMobileAd.OnInterstitialLoaded -= HandleOnInterstitialLoaded;
        GoogleMobileAd.OnInterstitialClosed -= OnInterstisialsClosed;
        GoogleMobileAd.OnInterstitialOpened -= OnInterstisialsOpen;
        GoogleMobileAd.OnInterstitialFailedLoading -= OnInterstitialFailedToLoad;
    }

    void HandleOnInterstitialLoaded()
    {
    }

    void OnInterstisialsOpen()
    {
        GoogleMobileAd.LoadInterstitialAd();
    }

    void OnInterstisialsClosed()
    {
        GoogleMobileAd.LoadInterstitialAd();
    }

    void OnInterstitialFailedToLoad()
    {
        GoogleMobileAd.LoadInterstitialAd();
    }

    void Awake() {
        if (instance == null) {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }else if (instance != this) {
            // A duplicate destroys itself and returns before any SDK setup, so init and the first
            // banner run only once.
            Destroy(gameObject);
            return;
        }




        //Init Admob
        if (!GoogleMobileAd.IsInited)
        {
            GoogleMobileAd.Init();
        }
        ShowBanner();
        GoogleMobileAd.StartInterstitialAd();
        AppLovinInit();
    }

  //APPLOVIN
  void AppLovinInit() {
    AppLovin.InitializeSdk();
    AppLovin.PreloadInterstitial();
    ShowAppLovinInterstitial();
	// Registers this object's name as the receiver of AppLovin event messages, which arrive in
	// onAppLovinEventReceived.
	AppLovin.SetUnityAdListener(gameObject.name);
		LoadAppLovinIncentivizedAd();
  }

  void onAppLovinEventReceived(string ev) {
		Debug.Log("onAppLovinEventReceived : " + ev);
		// The reward message is split on '|'; for "REWARDAPPROVEDINFO|5|Coins" the amount 5 is
		// added to the "Coins" balance.
		if (ev.Contains("REWARDAPPROVEDINFO")) {
			char delimiter = '|';
			string[] substrings = ev.Split(delimiter);
			double amount = double.Parse(substrings[1]);
			string currencyName = substrings[2];
			updateBalance(amount, currencyName);
		} else if (ev.Contains("LOADEDREWARDED")) {
			if (onRewardVideoLoadedEvent != null)
				onRewardVideoLoadedEvent(true);
			isRewardAdReady = true;
		} else if (ev.Contains("LOADREWARDEDFAILED")) {
			if (onRewardVideoLoadedEvent != null)
				onRewardVideoLoadedEvent(false);
			isRewardAdReady = false;
		} else if (ev.Contains("HIDDENREWARDED")) {
			// Once a rewarded ad is hidden, the next one is requested and readiness stays false
			// until a LOADEDREWARDED message arrives.
			LoadAppLovinIncentivizedAd ();
			isRewardAdReady = false;
			if (onRewardVideoLoadedEvent != null)
				onRewardVideoLoadedEvent(false);
		}
  }

	void updateBalance(double amount, string currencyName) {
		// A currency with no saved value reads as 0, so the first reward starts the balance at the
		// amount; the double is narrowed to float.
		PlayerPrefs.SetFloat(currencyName, PlayerPrefs.GetFloat(currencyName) + (float)amount);
	}

	public void ShowAppLovinIncentivizedAd() {
		if(AppLovin.IsIncentInterstitialReady()) {
			AppLovin.ShowRewardedInterstitial();
			Debug.Log ("ShowRewardedInterstitial");
		} else { 
			Debug.Log("No Ads To Show");
			// Requests a load so a later call can show an ad; nothing is shown on this call.
			LoadAppLovinIncentivizedAd();
		} 
	}

	//to load an incentivized ad the user must watch
  void LoadAppLovinIncentivizedAd() {
		AppLovin.LoadRewardedInterstitial();
  }

  //to show intersitial ads
  void ShowAppLovinInterstitial() {
    if (AppLovin.HasPreloadedInterstitial()) {
		AppLovin.ShowInterstitial();
		Debug.Log ("Showing AppLovin Interstitial----------------------------------------------");
    } else { 
    }
    //initialize intertitital
    AppLovin.PreloadInterstitial();
  }


    public void ShowInterstitial()
    {
        Debug.Log("ShowInterstitial-------------------");
        if (GoogleMobileAd.IsInterstitialReady)
        {
            GoogleMobileAd.ShowInterstitialAd();
        }
        else
        {
            // Reuses the failure handler to request a new load; nothing is shown on this call.
            OnInterstitialFailedToLoad();
        }
    }


    public void ShowBanner()
    {
        GoogleMobileAdBanner banner;
        if (registerdBanners.ContainsKey(sceneBannerId))
        {
            banner = registerdBanners[sceneBannerId];
        }
        else
        {
            banner = GoogleMobileAd.CreateAdBanner(anchor, size);
            registerdBanners.Add(sceneBannerId, banner);
        }

        // A banner that has not loaded yet is not shown here.
        if (banner.IsLoaded && !banner.IsOnScreen)
        {
       
            banner.Show();
        }

    }
    public void HideBanner()
    {
        if (registerdBanners.ContainsKey(sceneBannerId))
        {
            GoogleMobileAdBanner banner = registerdBanners[sceneBannerId];
            if (banner.IsLoaded)
            {
                if (banner.IsOnScreen)
                {
                    banner.Hide();
                }
            }
            else
            {
                // Clears ShowOnLoad so a banner still loading does not appear once it finishes.
                banner.ShowOnLoad = false;
            }
        }
    }
}
