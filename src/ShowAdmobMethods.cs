/*
 * Wraps Google Mobile Ads banner, interstitial and rewarded video ads behind one persistent scene
 * object whose ad unit IDs and toggles are set in the Inspector. Start copies the Android IDs into
 * static fields and starts loading the interstitial and rewarded video when they are enabled. The
 * banner is only created when RequestBanner is called. Ad objects and IDs live in static fields,
 * so the static request methods and event handlers work without an instance reference, while the
 * two Show methods need one. Closing an interstitial or rewarded video starts loading a
 * replacement through its handler, and all logging passes through LogDebug.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class ShowAdmobMethods : MonoBehaviour
{
    private const string AD_TAG = "AdMob >> ";

    /// <summary>
    /// Ad unit IDs for each platform; Start copies only the Android ones into the static ID fields.
    /// </summary>
    public string AndroidBannerID;
    public string AndroidInterstitialID;
    public string AndroidRewardedVideoID;

    public string IOSBannerID;
    public string IOSInterstitialID;
    public string IOSRewardedVideoID;

    /// <summary>
    /// Start skips any ad type whose toggle is off, and RequestBanner does nothing while
    /// setupBanner is false.
    /// </summary>
    public bool setupInterstitial;
    public bool setupRewardedVideo;
    public bool setupBanner;

    /// <summary>
    /// Mapped by Start to the plugin's AdPosition: Bottom gives AdPosition.Bottom, and any other
    /// value gives Top.
    /// </summary>
    public BannerPostion bannerPosition = BannerPostion.Top;

    /// <summary>
    /// Static so the static request methods and event handlers can reach the current ad objects.
    /// </summary>
    public static InterstitialAd interstitial;
    public static BannerView bannerView;
    public static RewardBasedVideoAd rewardedVideoAd;

    /// <summary>
    /// Set by Start; the close handlers reuse these stored IDs when they reload.
    /// </summary>
    public static string bannerID;
    public static string interstitialID;
    public static string rewardedVideoID;
    public static AdPosition bannerAdPosition = AdPosition.Top;
    private static ShowAdmobMethods _instance;

    #region Manage Ads event callback handlers
    /// <summary>
    /// The handlers in this region only log, except the two close handlers, which also start
    /// loading a replacement ad.
    /// </summary>
    public static void HandleInterstitialLoaded(object sender, System.EventArgs args)
    {   // AdLoaded
        LogDebug(AD_TAG + "InterstitialLoaded event received.");
    }

    public static void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        LogDebug(AD_TAG + "InterstitialFailedToLoad event received with message: " + args.Message);
    }

    public static void HandleInterstitialOpened(object sender, System.EventArgs args)
    {
        LogDebug(AD_TAG + "InterstitialOpened event received");
    }

    public static void HandleInterstitialClosing(object sender, System.EventArgs args)
    {
        LogDebug(AD_TAG + "InterstitialClosing event received");
    }

    public static void HandleInterstitialClosed(object sender, System.EventArgs args)
    {
        LogDebug(AD_TAG + "InterstitialClosed event received");
        // RequestInterstitial destroys the closed ad and loads a new one, so another interstitial
        // can be shown later.
        RequestInterstitial(interstitialID);
    }

    public static void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
    {
        LogDebug(AD_TAG + "InterstitialLeftApplication event received");
    }

    public static void RewardedVideoAdLeavingApplication(object sender, System.EventArgs args)
    {
        LogDebug(AD_TAG + "RewardedVideoAdLeavingApplication event received.");
    }

    public static void RewardedVideoAdClosed(object sender, System.EventArgs args)
    {
        LogDebug(AD_TAG + "RewardedVideoAdClosed event received.");
        // Loads again into the same RewardBasedVideoAd object, whose handlers are still attached
        // from RequestRewardedVideo.
        rewardedVideoAd.LoadAd(new AdRequest.Builder().Build(), rewardedVideoID);
    }

    public static void RewardedVideoAdOpening(object sender, System.EventArgs args)
    {
        LogDebug(AD_TAG + "RewardedVideoAdOpening event received.");
    }

    public static void RewardedVideoAdLoaded(object sender, System.EventArgs args)
    {
        LogDebug(AD_TAG + "RewardedVideoAdLoaded event received.");
    }

    public static void RewardedVideoAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        LogDebug(AD_TAG + "Rewarded Video Failed to load: " + args.Message);
    }

    public static void RewardedVideoAdStarted(object sender, System.EventArgs args)
    {
        LogDebug(AD_TAG + "RewardedVideoAdStarted event received.");
    }

    public static void RewardedVideoAdRewarded(object sender, Reward reward)
    {
        LogDebug(AD_TAG + "RewardedVideoAdRewarded event received with reward : " + reward.Amount);
    }
    #endregion

    // for singleton
    public static ShowAdmobMethods instance 
	{
        // If this is read before any Awake has run, it searches the scene for the component and
        // marks the found object to survive scene loads.
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<ShowAdmobMethods>();
                DontDestroyOnLoad(_instance.gameObject);
            }

            return _instance;
        }
    }

    //Singleton
    void Awake()
    {
        // The first instance claims the singleton and persists across scenes; any later copy, such
        // as one in a scene loaded again, destroys its whole GameObject.
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(this);
        }

        else if (this != _instance)
            Destroy(gameObject);
    }

    //Use this for initialization
	void Start ()
	{
        if (setupBanner)
        {
            // Only the banner's ID and position are stored here; the banner itself is created
            // later by RequestBanner.
            bannerID = AndroidBannerID;

            bannerAdPosition = AdPosition.Top;
            if (bannerPosition == BannerPostion.Bottom)
            {
                bannerAdPosition = AdPosition.Bottom;
            }
        }

        if (setupInterstitial)
        {
            interstitialID = AndroidInterstitialID;
            // The interstitial and rewarded video start loading at once, so they can be ready by
            // the time the Show methods are called.
            RequestInterstitial(interstitialID);
        }

        if (setupRewardedVideo)
        {
            rewardedVideoID = AndroidRewardedVideoID;
            RequestRewardedVideo(rewardedVideoID);
        }
    }

	// Update is called once per frame
	void Update ()
	{
        
	}

    public static void LogDebug(string message)
    {
        // Every log call, including those from ad event handlers, reads GameManager.instance.
        if (GameManager.instance.ShowDebugLogs)
        {
            Debug.Log(message);
        }
    }

    public static void RequestBanner()
    {
        if (instance.setupBanner)
        {
            // Each call creates a new BannerView and replaces the static reference. It uses
            // bannerID and bannerAdPosition, so Start must have run first.
            bannerView = new BannerView(bannerID, AdSize.SmartBanner, bannerAdPosition);
            AdRequest request = new AdRequest.Builder().Build();
            bannerView.LoadAd(request);
        }
    }

    /// <summary>
    /// The ad unit ID comes from the parameter; Start and HandleInterstitialClosed both pass the
    /// stored interstitialID.
    /// </summary>
    public static void RequestInterstitial(string adUnitId)
    {
        // A new InterstitialAd per request, with handlers attached to that object only; the one
        // before it is destroyed.
        if (interstitial != null)
        {
            interstitial.Destroy();
        }
        interstitial = new InterstitialAd(adUnitId);

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();

        // Register for ad events.
        interstitial.OnAdLoaded += HandleInterstitialLoaded;
        interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
        interstitial.OnAdOpening += HandleInterstitialOpened;
        interstitial.OnAdClosed += HandleInterstitialClosed;
        interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;

        // Load the interstitial with the request.
        interstitial.LoadAd(request);
    }

    public static void RequestRewardedVideo(string key)
    {
        AdRequest request = new AdRequest.Builder().Build();

        // RewardBasedVideoAd.Instance is one shared object, so each call adds the handlers below
        // to that same object.
        rewardedVideoAd = RewardBasedVideoAd.Instance;

        // Called when an ad request has successfully loaded.
        rewardedVideoAd.OnAdLoaded += RewardedVideoAdLoaded;
        // Called when an ad request failed to load.
        rewardedVideoAd.OnAdFailedToLoad += RewardedVideoAdFailedToLoad;
        // Called when an ad is shown.
        rewardedVideoAd.OnAdOpening += RewardedVideoAdOpening;
        // Called when the user should be rewarded for watching a video.
        rewardedVideoAd.OnAdRewarded += RewardedVideoAdRewarded;
        // Called when the ad is closed.
        rewardedVideoAd.OnAdClosed += RewardedVideoAdClosed;
        // Called when the ad makes the user leave the application.
        rewardedVideoAd.OnAdLeavingApplication += RewardedVideoAdLeavingApplication;
        //Called when Ad start
        rewardedVideoAd.OnAdStarted += RewardedVideoAdStarted;

        // Unlike the interstitial, the ad unit ID is given with each load rather than when the ad
        // object is built.
        rewardedVideoAd.LoadAd(request, key);
    }

    public void ShowAdmobInterstitial()
    {
        // Does nothing if no ad was requested or it has not finished loading; the caller gets no
        // signal.
        if (interstitial != null && interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }

    /// <summary>
    /// Like the interstitial, this does nothing when no ad is loaded; a reward arrives later
    /// through RewardedVideoAdRewarded.
    /// </summary>
    public void ShowAdmobRewardedVideo()
    {
        if (rewardedVideoAd != null && rewardedVideoAd.IsLoaded())
        {
            rewardedVideoAd.Show();
        }
    }
}
