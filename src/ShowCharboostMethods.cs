/*
 * Runs Chartboost interstitial and rewarded video ads from one scene object that survives scene
 * loads. Start asks the SDK to cache an interstitial for each location whose Inspector flag is
 * set, and a rewarded video if enabled. showCharboostInterstitial turns a location string into a
 * CBLocation and shows a cached ad, or hands off to UnityAdsManager or ShowAdmobMethods when none
 * is ready. Handlers subscribed in OnEnable and removed in OnDisable re-cache a location after its
 * ad closes, so the next show finds one ready. Logging is gated by GameManager's ShowDebugLogs
 * flag.
 */
using UnityEngine;
using ChartboostSDK;

public class ShowCharboostMethods : MonoBehaviour
{
    /// <summary>
    /// Prepended to every LogDebug message from this class.
    /// </summary>
    private const string AD_TAG = "Chartboost >> ";

    /// <summary>
    /// Custom location name: the rewarded video is cached, checked, shown and re-cached under the
    /// CBLocation that locationFromName builds from this string.
    /// </summary>
    public const string TAG_CB_REWARDED_VIDEO = "REWARDED_VIDEO";

    /// <summary>
    /// Location keys matched by showCharboostInterstitial, each mapped to a built-in CBLocation:
    /// Load to LevelStart, Main to MainMenu, Mid to GameScreen, Last to GameOver, Pause to Pause,
    /// Quit to Quit.
    /// </summary>
    public const string TAG_CB_LOCATION_LOADSCREEN = "Load";

    public const string TAG_CB_LOCATION_MAIN = "Main";

    public const string TAG_CB_LOCATION_GAMESCREEN = "Mid";

    public const string TAG_CB_LOCATION_GAMEOVER = "Last";

    public const string TAG_CB_LOCATION_PAUSE = "Pause";

    public const string TAG_CB_LOCATION_QUIT = "Quit";
    /// <summary>
    /// Inspector switches read once in Start to choose which locations get a first cache request;
    /// all default to false, so nothing is cached up front unless set.
    /// </summary>
    public bool setupLoadScreen = false;
    public bool setupMainMenu = false;
    public bool setupGameScreen = false;
    public bool setupGameOver = false;
    public bool setupPauseMenu = false;
    public bool setupQuitMenu = false;
    public bool setupRewardedVideo = false;

    //_instance of ShowCharboostMethods
    private static ShowCharboostMethods _instance;
    /// <summary>
    /// Returns the stored instance, or searches the loaded scenes for one on first use and marks it
    /// to persist. If no ShowCharboostMethods exists, FindObjectOfType returns null and reading its
    /// gameObject throws.
    /// </summary>
    public static ShowCharboostMethods instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<ShowCharboostMethods>();
                DontDestroyOnLoad(_instance.gameObject);
            }
            return _instance;
        }
    }
    /// <summary>
    /// The first instance to wake claims the singleton and persists across scene loads; any later
    /// copy destroys its whole GameObject, along with every other component on it.
    /// </summary>
    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(this);
        }
        else if (this != _instance)
        {
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// The Chartboost events are static, so each subscription here is paired with a removal in
    /// OnDisable; without it a disabled or destroyed object would keep receiving callbacks, and
    /// re-enabling would add duplicate handlers.
    /// </summary>
    void OnEnable()
    {
        Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
        Chartboost.didCloseInterstitial += didCloseInterstitial;
        Chartboost.didClickInterstitial += didClickInterstitial;
        Chartboost.didCacheInterstitial += didCacheInterstitial;
        Chartboost.shouldDisplayInterstitial += shouldDisplayInterstitial;

        Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
        Chartboost.didCloseRewardedVideo += didCloseRewardedVideo;
        Chartboost.didCacheRewardedVideo += didCacheRewardedVideo;
        Chartboost.didFailToLoadRewardedVideo += didFailToLoadRewardedVideo;
        Chartboost.shouldDisplayRewardedVideo += shouldDisplayRewardedVideo;
    }

    void OnDisable()
    {
        Chartboost.didFailToLoadInterstitial -= didFailToLoadInterstitial;
        Chartboost.didCloseInterstitial -= didCloseInterstitial;
        Chartboost.didClickInterstitial -= didClickInterstitial;
        Chartboost.didCacheInterstitial -= didCacheInterstitial;
        Chartboost.shouldDisplayInterstitial -= shouldDisplayInterstitial;

        Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
        Chartboost.didCloseRewardedVideo -= didCloseRewardedVideo;
        Chartboost.didCacheRewardedVideo -= didCacheRewardedVideo;
        Chartboost.didFailToLoadRewardedVideo -= didFailToLoadRewardedVideo;
        Chartboost.shouldDisplayRewardedVideo -= shouldDisplayRewardedVideo;
    }
    /// <summary>
    /// Only flagged locations are cached here; after that, didCloseInterstitial keeps each location
    /// cached once its first ad has closed.
    /// </summary>
    void Start()
    {
        if (setupLoadScreen) { Chartboost.cacheInterstitial(CBLocation.LevelStart); }
        if (setupMainMenu) { Chartboost.cacheInterstitial(CBLocation.MainMenu); }
        if (setupGameScreen) { Chartboost.cacheInterstitial(CBLocation.GameScreen); }
        if (setupGameOver) { Chartboost.cacheInterstitial(CBLocation.GameOver); }
        if (setupPauseMenu) { Chartboost.cacheInterstitial(CBLocation.Pause); }
        if (setupQuitMenu) { Chartboost.cacheInterstitial(CBLocation.Quit); }
        if (setupRewardedVideo) { Chartboost.cacheRewardedVideo(CBLocation.locationFromName(TAG_CB_REWARDED_VIDEO)); }
    }
    void Update()
    {
    }
    /// <summary>
    /// Reads the flag on every call, so changing it takes effect immediately.
    /// </summary>
    private void LogDebug(string message)
    {
        if (GameManager.instance.ShowDebugLogs)
        {
            Debug.Log(message);
        }
    }

    //For rewarded video
    public void showCharboostRewardedVideo()
    {
        // If no rewarded video is cached, nothing happens; unlike interstitials, there is no
        // fallback network.
        if (Chartboost.hasRewardedVideo(CBLocation.locationFromName(TAG_CB_REWARDED_VIDEO)))
        {
            Chartboost.showRewardedVideo(CBLocation.locationFromName(TAG_CB_REWARDED_VIDEO));
        }
    }
    /// <summary>
    /// For example, "Mid" checks CBLocation.GameScreen and shows it if cached, otherwise calls
    /// ShowAdmobMethods. A string matching none of the keys shows nothing.
    /// </summary>
    public void showCharboostInterstitial(string SceneLocation)
    {
        LogDebug(AD_TAG + "showCharboostInterstitial");
        // string.Equals is ordinal and case-sensitive, so "main" matches no branch; a null
        // argument throws here.
        if (SceneLocation.Equals(TAG_CB_LOCATION_MAIN))
        {
            if (Chartboost.hasInterstitial(CBLocation.MainMenu))
            {
                LogDebug(AD_TAG + "showCharboostInterstitial mainmenu");
                Chartboost.showInterstitial(CBLocation.MainMenu);
            }
            else
            {
                // With no cached main menu interstitial, a Unity Ads video is shown instead.
                UnityAdsManager.instance.ShowVideoAd();	//Fallback option set to Unity Ads here

                LogDebug(AD_TAG + "showCharboostInterstitial fails On Main");
            }
        }
        else if (SceneLocation.Equals(TAG_CB_LOCATION_LOADSCREEN))
        {
            if (Chartboost.hasInterstitial(CBLocation.LevelStart))
            {
                LogDebug(AD_TAG + "showCharboostInterstitial LevelStart");
                Chartboost.showInterstitial(CBLocation.LevelStart);
            }
            else
            {
                // The Load, Mid, Last and Pause keys all fall back to an Admob interstitial when
                // Chartboost has nothing cached.
                ShowAdmobMethods.instance.ShowAdmobInterstitial();			//Fallback option set to Admob here
                LogDebug(AD_TAG + "showCharboostInterstitial fails showing Admob on LevelStart");
            }
        }
        else if (SceneLocation.Equals(TAG_CB_LOCATION_GAMESCREEN))
        {
            if (Chartboost.hasInterstitial(CBLocation.GameScreen))
            {
                LogDebug(AD_TAG + "showCharboostInterstitial GameScreen");
                Chartboost.showInterstitial(CBLocation.GameScreen);
            }
            else
            {
                ShowAdmobMethods.instance.ShowAdmobInterstitial();			//Fallback option set to Admob here
                LogDebug(AD_TAG + "showCharboostInterstitial fails showing Admob on GameScreen");
            }
        }
        else if (SceneLocation.Equals(TAG_CB_LOCATION_GAMEOVER))
        {
            if (Chartboost.hasInterstitial(CBLocation.GameOver))
            {
                LogDebug(AD_TAG + "showCharboostInterstitial GameOver");
                Chartboost.showInterstitial(CBLocation.GameOver);
            }
            else
            {
                ShowAdmobMethods.instance.ShowAdmobInterstitial();
                LogDebug(AD_TAG + "showCharboostInterstitial fails showing Admob on GameOver");
            }
        }
        else if (SceneLocation.Equals(TAG_CB_LOCATION_PAUSE))
        {
            if (Chartboost.hasInterstitial(CBLocation.Pause))
            {
                LogDebug(AD_TAG + "showCharboostInterstitial Pause");
                Chartboost.showInterstitial(CBLocation.Pause);
            }
            else
            {
                ShowAdmobMethods.instance.ShowAdmobInterstitial();			//Fallback option set to Admob here
                LogDebug(AD_TAG + "showCharboostInterstitial fails showing Admob on Pause");
            }
        }
        else if (SceneLocation.Equals(TAG_CB_LOCATION_QUIT))
        {
            // Quit has no else branch, so with nothing cached no ad of any kind is shown.
            if (Chartboost.hasInterstitial(CBLocation.Quit))
            {
                LogDebug(AD_TAG + "showCharboostInterstitial Quit");
                Chartboost.showInterstitial(CBLocation.Quit);
            }
        }
    }

    //Error handling in case of failure to load Chartboost interstitials. 
    void didFailToLoadInterstitial(CBLocation location, CBImpressionError error)
    {
        // Only logs; no new cache request is made here.
        LogDebug(AD_TAG + "Failed To Load to Charboost Interstail " + error);
    }

    //To cache after closure of Chartboost ads.
    void didCloseInterstitial(CBLocation location)
    {
        LogDebug(AD_TAG + "in didCloseInterstitial");
        // Requests a new ad for the same location that just closed, so the next show at that
        // location can find one. Locations other than these six are not re-cached.
        if (location.Equals(CBLocation.MainMenu))
        {
            Chartboost.cacheInterstitial(CBLocation.MainMenu);
            LogDebug(AD_TAG + "in didCloseInterstitial MainMenu");
        }
        else if (location.Equals(CBLocation.LevelStart))
        {
            Chartboost.cacheInterstitial(CBLocation.LevelStart);
            LogDebug(AD_TAG + "in didCloseInterstitial LevelStart");
        }
        else if (location.Equals(CBLocation.GameScreen))
        {
            Chartboost.cacheInterstitial(CBLocation.GameScreen);
            LogDebug(AD_TAG + "in didCloseInterstitial GameScreen");
        }
        else if (location.Equals(CBLocation.GameOver))
        {
            Chartboost.cacheInterstitial(CBLocation.GameOver);
            LogDebug(AD_TAG + "in didCloseInterstitial GameOver");
        }
        else if (location.Equals(CBLocation.Pause))
        {
            Chartboost.cacheInterstitial(CBLocation.Pause);
            LogDebug(AD_TAG + "in didCloseInterstitial Pause");
        }
        else if (location.Equals(CBLocation.Quit))
        {
            Chartboost.cacheInterstitial(CBLocation.Quit);

            LogDebug(AD_TAG + "in didCloseInterstitial Quit");
        }
    }

    //Callback functions for Chartboost
    void didCacheInterstitial(CBLocation location)
    {
        LogDebug(AD_TAG + "Charboost Interstail Cached" + location);
    }

    void didClickInterstitial(CBLocation location)
    {
        LogDebug(AD_TAG + "Charboost Interstail Clicked");
    }

    //Access for SDK to call your application before showing ad to determine if it should or should not be shown
    bool shouldDisplayInterstitial(CBLocation location)
    {
        LogDebug(AD_TAG + "Charboost Interstail should display");
        // The SDK asks before each display; returning true lets every cached interstitial show.
        return true;
    }

    //Error handling in case of failure to load Chartboost Videos. 
    void didFailToLoadRewardedVideo(CBLocation location, CBImpressionError error)
    {
        LogDebug(AD_TAG + "Failed To Load to Charboost Rewarded Video " + error);
    }

    void didCacheRewardedVideo(CBLocation location)
    {
        LogDebug(AD_TAG + "Charboost Rewarded Video Cached" + location);
    }

    void didCompleteRewardedVideo(CBLocation location, int reward)
    {
        LogDebug(AD_TAG + "Completed Rewarded Video" + location + reward);
        if (location.Equals(CBLocation.locationFromName(TAG_CB_REWARDED_VIDEO)))
        {
        }
    }

    void didCloseRewardedVideo(CBLocation location)
    {
        LogDebug(AD_TAG + "Charboost Video Closed" + location);
        // Re-caches only the rewarded video location, the same way closed interstitials are
        // re-cached.
        if (location.Equals(CBLocation.locationFromName(TAG_CB_REWARDED_VIDEO)))
        {
            //Similar to Interstitial ads
            Chartboost.cacheRewardedVideo(CBLocation.locationFromName(TAG_CB_REWARDED_VIDEO));
        }
    }

    bool shouldDisplayRewardedVideo(CBLocation location)
    {
        LogDebug(AD_TAG + "Charboost Video should display");
        // Like shouldDisplayInterstitial, this allows every rewarded video to display.
        return true;
    }
}
