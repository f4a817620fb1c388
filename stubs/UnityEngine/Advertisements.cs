// Stand-in for the engine's ad service (not rebuilt): no network. Initialising prints the game id
// and test mode, and with a game id makes it ready; a show before that fails, otherwise the ad
// plays to the end at once.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool isInitialized;

        public static void Initialize(string gameId, bool testMode)
        {
            Engine.Print("Unity Ads initialises game " + gameId + ", test mode " + testMode);
            isInitialized = !string.IsNullOrEmpty(gameId);
        }

        public static void Show(ShowOptions showOptions) => Show("video", showOptions);

        public static void Show(string placementId, ShowOptions showOptions)
        {
            if (isInitialized) Engine.Print("Unity Ads shows an ad: " + placementId);
            showOptions?.resultCallback?.Invoke(isInitialized ? ShowResult.Finished : ShowResult.Failed);
        }
    }
}
