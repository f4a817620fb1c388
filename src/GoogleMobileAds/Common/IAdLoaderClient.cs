namespace GoogleMobileAds.Common
{
    using System;

    using GoogleMobileAds.Api;

    /// <summary>
    /// Platform-side loader for custom native template ads. Results arrive only through these
    /// events, so subscribe before calling LoadAd.
    /// </summary>
    public interface IAdLoaderClient
    {
        // Returns an event that is triggered when an ad request fails.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Returns an event that is triggered when a CustomNativeAd is loaded.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // The LoadAd method allows a request to be performed. when an ad request completes an event
        // will be fired indicating success or failure.
        void LoadAd(AdRequest request);
    }
}
