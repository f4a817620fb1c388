// Stand-in for the AdMob SDK (not rebuilt): no network. A load succeeds at once unless the unit
// id is empty; showing a loaded ad raises the opening, reward and close events in order, and the
// ad is no longer loaded until loaded again.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        readonly string name;

        AdSize(string name) { this.name = name; }

        public static readonly AdSize SmartBanner = new AdSize("smart");

        public override string ToString() => name;
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class CustomNativeEventArgs : EventArgs { }

    public class Reward : EventArgs
    {
        public double Amount { get; set; }
    }

    /// <summary>What the three ad kinds share: a unit id, loading, and the events of loading and showing.</summary>
    public abstract class AdBase
    {
        protected string unitId;
        protected bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        protected void Load(string id)
        {
            unitId = id;
            loaded = !string.IsNullOrEmpty(id);
            if (loaded) OnAdLoaded?.Invoke(this, EventArgs.Empty);
            else OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No ad unit id" });
        }

        public bool IsLoaded() => loaded;

        protected void Open(string what)
        {
            loaded = false;
            Debug.Log("AdMob shows " + what + ": " + unitId);
            OnAdOpening?.Invoke(this, EventArgs.Empty);
        }

        protected void Close() => OnAdClosed?.Invoke(this, EventArgs.Empty);
    }

    public class InterstitialAd : AdBase
    {
        public InterstitialAd(string adUnitId) { unitId = adUnitId; }

        public void LoadAd(AdRequest request) => Load(unitId);

        /// <summary>Releases the ad: it is no longer loaded.</summary>
        public void Destroy() => loaded = false;

        public void Show()
        {
            if (!loaded) return;
            Open("an interstitial");
            Close();
        }
    }

    public class BannerView : AdBase
    {
        readonly AdSize size;
        readonly AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            unitId = adUnitId;
            size = adSize;
            this.position = position;
        }

        public void LoadAd(AdRequest request)
        {
            Load(unitId);
            if (loaded) Debug.Log("AdMob shows a " + size + " banner at " + position + ": " + unitId);
        }
    }

    public class RewardBasedVideoAd : AdBase
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();

        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId) => Load(adUnitId);

        public void Show()
        {
            if (!loaded) return;
            Open("a rewarded video");
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            OnAdRewarded?.Invoke(this, new Reward { Amount = 1 });
            Close();
        }
    }
}
