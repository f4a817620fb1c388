/*
 * Drives the Unity Ads, AdMob and Chartboost managers through the calls the game makes, and judges
 * them by the lines printed into Engine.Lines. Most tests start the whole game with Host.Start.
 * BootAlone instead builds a scene with only the GameManager and the manager under test, so that
 * manager's own fields decide what it loads.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The three ad managers' jobs, called as the game calls them. The SDKs' state outlives a scene,
/// so the tests count what was printed during the test.
/// </summary>
public class AdsTests : Play
{
	/// <summary>
	/// These are the lines printed for a shown AdMob interstitial and rewarded video. Counting them
	/// tells how many of each were shown.
	/// </summary>
	const string Interstitial = "AdMob shows an interstitial: ca-app-pub-0000000000000000/1000000002";
	const string RewardedVideo = "AdMob shows a rewarded video: ca-app-pub-0000000000000000/1000000003";
	const string Cached = "Chartboost >> Charboost Interstail Cached";
	/// <summary>
	/// The two arrays pair by index: a name passed to showCharboostInterstitial and the location it
	/// is expected to show and cache. For example, "Mid" goes with "Game Screen".
	/// </summary>
	static readonly string[] Names = { "Main", "Load", "Mid", "Last", "Pause", "Quit" };
	static readonly string[] Locations = { "Main Menu", "Level Start", "Game Screen", "Game Over", "Pause", "Quit" };

	/// <summary>A new scene with just the GameManager (its logs on) and the manager under test, started.</summary>
	static T BootAlone<T>(Action<T> setup) where T : Component, new()
	{
		// The GameManager goes in before the manager under test. Engine.Step advances one frame
		// before the script is handed back.
		Engine.Reset();
		Scene.Boot<GameManager>("GameManager", manager => manager.ShowDebugLogs = true);
		T script = Scene.Boot(typeof(T).Name, setup);
		Engine.Step();
		return script;
	}

	/// <summary>
	/// Any line containing " shows " counts, whichever network printed it.
	/// </summary>
	static int Shown() => Engine.Lines.Count(line => line.Contains(" shows "));

	[Fact]
	public void UnityAdsRewardsOnlyAFinishedVideo()
	{
		Host.Start();
		Assert.True(Printed("Unity Ads initialises game 1234567, test mode True"));
		int rewards = 0;
		Button.ButtonClickedEvent onRewarded = new Button.ButtonClickedEvent();
		onRewarded.AddListener(() => rewards++);
		UnityAdsManager ads = UnityAdsManager.instance;
		ads.onRewarded = onRewarded;
		ads.ShowVideoAd();
		Assert.True(Printed("Unity Ads shows an ad: video") && Printed("UnityAds >> Video completed!"));
		ads.ShowRewardedVideoAd();
		Assert.True(Printed("Unity Ads shows an ad: rewardedVideo"));
		// ShowVideoAd also completed, yet the count is 1: only the rewarded video is expected to
		// invoke onRewarded.
		Assert.Equal(1, rewards);
		NoErrors();

		// Without a game id it is never initialised: the video fails and earns nothing.
		ads = BootAlone<UnityAdsManager>(manager => manager.onRewarded = onRewarded);
		ads.ShowRewardedVideoAd();
		Assert.True(Printed("Error: UnityAds >> Rewarded Video failed to show"));
		// Zero here means lines printed before BootAlone no longer count. The reused event keeps
		// the earlier 1.
		Assert.Equal(0, Shown());
		Assert.Equal(1, rewards);
	}

	[Fact]
	public void AdmobShowsLoadedAdsAndLoadsTheNext()
	{
		Host.Start();
		ShowAdmobMethods admob = ShowAdmobMethods.instance;
		Assert.True(Printed("AdMob >> InterstitialLoaded event received.") && Printed("AdMob >> RewardedVideoAdLoaded event received."));
		// Both shows in each pair succeed, so each show is expected to load the next ad.
		admob.ShowAdmobInterstitial();
		admob.ShowAdmobInterstitial();
		Assert.Equal(2, Count(Interstitial));
		admob.ShowAdmobRewardedVideo();
		admob.ShowAdmobRewardedVideo();
		Assert.Equal(2, Count(RewardedVideo));
		Assert.Contains(Engine.Lines, line => line.StartsWith("AdMob >> ") && line.EndsWith("with reward : 1"));
		ShowAdmobMethods.RequestBanner();
		Assert.True(Printed("AdMob shows a smart banner at Top: ca-app-pub-0000000000000000/1000000001"));
		NoErrors();
	}

	[Fact]
	public void AdmobRequestsOnlyWhatItsFlagsAndIdsAllow()
	{
		// As in a new run: nothing requested yet.
		ShowAdmobMethods.interstitial = null;
		ShowAdmobMethods.rewardedVideoAd = null;
		ShowAdmobMethods admob = BootAlone<ShowAdmobMethods>(manager =>
		{
			manager.AndroidBannerID = "banner";
			manager.AndroidInterstitialID = "interstitial";
			manager.AndroidRewardedVideoID = "rewarded";
			manager.bannerPosition = BannerPostion.Bottom;
			manager.setupBanner = true;
		});
		Assert.DoesNotContain(Engine.Lines, line => line.StartsWith("AdMob"));
		// With its setup flags off, a fallback that asks for an ad gets none.
		admob.ShowAdmobInterstitial();
		admob.ShowAdmobRewardedVideo();
		ShowAdmobMethods.RequestBanner();
		admob.setupBanner = false;
		ShowAdmobMethods.RequestBanner();
		// Of the four requests above, exactly one shows: the banner, with the id and position set
		// in setup.
		Assert.Equal(1, Shown());
		Assert.True(Printed("AdMob shows a smart banner at Bottom: banner"));

		// Empty ids are expected to fail with "No ad unit id". Shown staying at 1 proves nothing
		// was left to show.
		ShowAdmobMethods.RequestInterstitial("");
		ShowAdmobMethods.RequestRewardedVideo("");
		admob.ShowAdmobInterstitial();
		admob.ShowAdmobRewardedVideo();
		Assert.True(Printed("AdMob >> InterstitialFailedToLoad event received with message: No ad unit id"));
		Assert.True(Printed("AdMob >> Rewarded Video Failed to load: No ad unit id"));
		Assert.Equal(1, Shown());
		NoErrors();
	}

	[Fact]
	public void ChartboostShowsCachedAdsAndCachesTheNext()
	{
		BootAlone<ShowCharboostMethods>(manager => manager.setupMainMenu = manager.setupQuitMenu = true);
		// With only the main-menu and quit flags on, boot caches exactly those two locations, in
		// that order.
		Assert.Equal(new[] { Cached + "Main Menu", Cached + "Quit" }, Engine.Lines.Where(line => line.Contains("Cached")));

		Host.Start();
		ShowCharboostMethods chartboost = ShowCharboostMethods.instance;
		Assert.Equal(1, Count("Chartboost >> Charboost Rewarded Video CachedREWARDED_VIDEO"));
		for (int i = 0; i < Names.Length; i++)
		{
			chartboost.showCharboostInterstitial(Names[i]);
			chartboost.showCharboostInterstitial(Names[i]);
			Assert.Equal(2, Count("Chartboost shows an interstitial: " + Locations[i]));
			// That is three caches per location: one at boot, and one after each of the two shows
			// closes.
			Assert.Equal(3, Count(Cached + Locations[i]));
		}
		chartboost.showCharboostRewardedVideo();
		chartboost.showCharboostRewardedVideo();
		Assert.Equal(2, Count("Chartboost shows a rewarded video: REWARDED_VIDEO"));
		// Lower-case "main" matches no entry of Names. The total of 14 = 6 × 2 interstitials + 2
		// rewarded videos, so this call shows nothing.
		chartboost.showCharboostInterstitial("main");
		Assert.Equal(14, Shown());
		NoErrors();
	}

	[Fact]
	public void ChartboostFallsBackWithoutACachedAd()
	{
		Host.Start();
		ShowCharboostMethods chartboost = ShowCharboostMethods.instance;
		// Disabled, it hears no close, so each ad shown leaves its location uncached.
		chartboost.enabled = false;
		foreach (string name in Names) chartboost.showCharboostInterstitial(name);
		chartboost.showCharboostRewardedVideo();
		chartboost.enabled = true;
		// The 7 shows are six interstitials and one rewarded video, each from the cache filled at
		// boot.
		Assert.Equal(7, Shown());

		// Nothing is cached now. 12 − 7 = 5 shows for seven requests, four AdMob interstitials and
		// one Unity Ads video, so two requests show nothing.
		foreach (string name in Names) chartboost.showCharboostInterstitial(name);
		chartboost.showCharboostRewardedVideo();
		Assert.Equal(1, Count("Unity Ads shows an ad: video"));
		Assert.Equal(4, Count(Interstitial));
		Assert.Equal(12, Shown());
		NoErrors();
	}
}
