namespace GoogleMobileAds.Common
{
    // Represents a client interface for Unity instances to be able to call methods
    // on Google Mobile Ads specific Unity APIs.
    public interface IMobileAdsClient
    {
        // Performs Google Mobile Ads SDK initialization with the passed-in app ID.
        void Initialize(string appId);

        // Sets the volume for ads (expressed as a floating point number between 0.0f and 1.0f).
        void SetApplicationVolume(float volume);

        // Sets whether ads should be muted app-wide.
        void SetApplicationMuted(bool muted);

        // Sets whether the app is paused on background.
        void SetiOSAppPauseOnBackground(bool pause);
    }
}
