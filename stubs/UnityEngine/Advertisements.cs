// Stand-in for the engine's ad service (not rebuilt): no network. Initialising with a game id
// makes it ready; a show before that fails, otherwise the ad plays to the end at once.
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
        public static bool isInitialized { get; private set; }
        public static bool testMode { get; private set; }

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = !string.IsNullOrEmpty(gameId);
            Advertisement.testMode = testMode;
        }

        public static void Show(ShowOptions showOptions) => Show("video", showOptions);

        public static void Show(string placementId, ShowOptions showOptions)
        {
            if (isInitialized) Engine.Print("Unity Ads shows an ad: " + placementId);
            showOptions?.resultCallback?.Invoke(isInitialized ? ShowResult.Finished : ShowResult.Failed);
        }
    }
}
