using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

/// <summary>
/// Singleton that starts Unity Ads and shows plain and rewarded video ads. It is also used as the
/// fallback for the Chartboost main-menu interstitial.
/// </summary>
public class UnityAdsManager : MonoBehaviour {

    private const string AD_TAG = "UnityAds >> ";

    private const string AD_VIDEO_PLACEMENT_TAG = "video";
    private const string AD_REWARDED_VIDEO_PLACEMENT_TAG = "rewardedVideo";

    //Stores game id from the Project Settings --> Unity Ads --->Choosing android
    public string googlePlaystoreID;
    public string appleAppstoreID;

    /// <summary>
    /// Invoked only when a rewarded video plays to the end.
    /// </summary>
    public Button.ButtonClickedEvent onRewarded;
    public bool showDebugLogs;
    public bool testMode;
    #region Singleton
    private static UnityAdsManager _instance;
    public static UnityAdsManager instance
    {
        get
        {
            // The first lookup finds the object in the scene and keeps it across scene loads.
            if (_instance == null)
            {
                _instance = FindObjectOfType<UnityAdsManager>();
                DontDestroyOnLoad(_instance.gameObject);
            }
            return _instance;
        }
    }

    #endregion

    private string gameID;

    void Awake()
    {
        LogDebug("UnityAds >>  Awake Called!");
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

    // Use this for initialization
    void Start()
    {
        LogDebug("Start Called!");
        // googlePlaystoreID is used as the game ID for initialization.
        gameID = googlePlaystoreID;
        InitNetwork();
    }

    // Update is called once per frame
    void Update()
    {

    }

    // Initializes the network
    void InitNetwork()
    {
        // testMode is passed straight to the SDK when the network is set up.
        Advertisement.Initialize(gameID, testMode);
    }

    /// <summary>
    /// Log the debug.
    /// </summary>
    /// <param name="message">Message.</param>
    private void LogDebug(string message)
    {
        if (showDebugLogs)
        {
            Debug.Log(message);
        }
    }

    //New method to call from any script
    public void ShowVideoAd()
    {
		// Show is called without a placement ID, so the SDK's default placement plays.
		ShowOptions OptionsShowAd = new ShowOptions();

		OptionsShowAd.resultCallback = HandleShowVideoResult;

		Advertisement.Show (OptionsShowAd);

    }

    //New method to call from any script
    public void ShowRewardedVideoAd()
	{
		ShowOptions OptionsShowAd = new ShowOptions();

		OptionsShowAd.resultCallback = HandleShowRewardedVideoResult;

		// This placement ID must match a rewarded placement set up for the game ID.
		Advertisement.Show (AD_REWARDED_VIDEO_PLACEMENT_TAG, OptionsShowAd);

    }

    #region Event handlers

    // Implement a function for acting on the value of ShowResult that is returned in the ShowOptions.resultCallback.
    private void HandleShowVideoResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            Debug.Log(AD_TAG + "Video completed!");
        }
        else if (result == ShowResult.Skipped)
        {
            Debug.LogWarning(AD_TAG + "Video was skipped");
        }
        else if (result == ShowResult.Failed)
        {
            Debug.LogError(AD_TAG + "Video failed to show");
        }
    }


    // Implement a function for acting on the value of ShowResult that is returned in the ShowOptions.resultCallback.
    private void HandleShowRewardedVideoResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            Debug.Log(AD_TAG + "Rewarded Video completed - Offer a reward to the player");
            // Reward the user for watching the ad to completion.
            if (onRewarded != null)
            {
                onRewarded.Invoke();
            }
        }
        else if (result == ShowResult.Skipped)
        {
            Debug.LogWarning(AD_TAG + "Rewarded Video was skipped - Do NOT reward the player");

        }
        else if (result == ShowResult.Failed)
        {
            Debug.LogError(AD_TAG + "Rewarded Video failed to show");
        }
    }

    #endregion

}
