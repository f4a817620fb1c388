// Stand-in for the Chartboost ad SDK (not rebuilt): no network. Caching succeeds at once unless
// the location is empty; showing asks the game's should-display callback, then raises the
// events in order, and the ad is no longer cached until cached again.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
    public enum CBImpressionError
    {
        NoAdFound = 6
    }

    public class CBLocation
    {
        readonly string name;

        CBLocation(string name) { this.name = name; }

        public static readonly CBLocation LevelStart = new CBLocation("Level Start");
        public static readonly CBLocation MainMenu = new CBLocation("Main Menu");
        public static readonly CBLocation GameScreen = new CBLocation("Game Screen");
        public static readonly CBLocation GameOver = new CBLocation("Game Over");
        public static readonly CBLocation Pause = new CBLocation("Pause");
        public static readonly CBLocation Quit = new CBLocation("Quit");

        public static CBLocation locationFromName(string name) => new CBLocation(name);

        public override bool Equals(object obj) => obj is CBLocation other && other.name == name;
        public override int GetHashCode() => name == null ? 0 : name.GetHashCode();
        public override string ToString() => name;
    }

    public static class Chartboost
    {
        static readonly HashSet<CBLocation> interstitials = new HashSet<CBLocation>();
        static readonly HashSet<CBLocation> rewardedVideos = new HashSet<CBLocation>();

        public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;
        public static event Action<CBLocation> didCloseInterstitial;
        /// <summary>
        /// This stub never raises didClickInterstitial, since a shown ad closes at once without any
        /// click.
        /// </summary>
        public static event Action<CBLocation> didClickInterstitial;
        public static event Action<CBLocation> didCacheInterstitial;
        public static event Func<CBLocation, bool> shouldDisplayInterstitial;
        public static event Action<CBLocation, int> didCompleteRewardedVideo;
        public static event Action<CBLocation> didCloseRewardedVideo;
        public static event Action<CBLocation> didCacheRewardedVideo;
        public static event Action<CBLocation, CBImpressionError> didFailToLoadRewardedVideo;
        public static event Func<CBLocation, bool> shouldDisplayRewardedVideo;

        public static void cacheInterstitial(CBLocation location) =>
            Cache(interstitials, location, didCacheInterstitial, didFailToLoadInterstitial);

        public static bool hasInterstitial(CBLocation location) => interstitials.Contains(location);

        public static void showInterstitial(CBLocation location)
        {
            if (Show(interstitials, location, shouldDisplayInterstitial, "an interstitial")) didCloseInterstitial?.Invoke(location);
        }

        public static void cacheRewardedVideo(CBLocation location) =>
            Cache(rewardedVideos, location, didCacheRewardedVideo, didFailToLoadRewardedVideo);

        public static bool hasRewardedVideo(CBLocation location) => rewardedVideos.Contains(location);

        public static void showRewardedVideo(CBLocation location)
        {
            if (!Show(rewardedVideos, location, shouldDisplayRewardedVideo, "a rewarded video")) return;
            // The reward amount is always 1 in this stub, whereas the real SDK passes the amount
            // configured for the location.
            didCompleteRewardedVideo?.Invoke(location, 1);
            didCloseRewardedVideo?.Invoke(location);
        }

        static void Cache(HashSet<CBLocation> cached, CBLocation location, Action<CBLocation> didCache, Action<CBLocation, CBImpressionError> didFail)
        {
            if (string.IsNullOrEmpty(location.ToString()))
            {
                didFail?.Invoke(location, CBImpressionError.NoAdFound);
                return;
            }
            cached.Add(location);
            didCache?.Invoke(location);
        }

        /// <summary>Shows a cached ad the game agrees to display; it is then no longer cached.</summary>
        static bool Show(HashSet<CBLocation> cached, CBLocation location, Func<CBLocation, bool> shouldDisplay, string what)
        {
            if (!cached.Contains(location) || shouldDisplay?.Invoke(location) == false) return false;
            cached.Remove(location);
            Debug.Log("Chartboost shows " + what + ": " + location);
            return true;
        }
    }
}
