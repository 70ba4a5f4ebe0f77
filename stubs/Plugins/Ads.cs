// Stand-in for the ad plug-ins (Unity Ads, Heyzap, Chartboost, Ultimate Mobile's AdMob banners): only the members the game's scripts call.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isSupported => true;
		public static bool isInitialized { get; private set; }

		public static void Initialize(string gameId, bool testMode = false)
		{
			isInitialized = true;
			Debug.Log("[UnityAds] initialized: " + gameId + " test mode " + testMode);
		}

		public static bool IsReady() => isInitialized;
		/// <summary>
		/// Ready as soon as Initialize has run, for any zone; Unity Ads answers true only once an
		/// ad has loaded for that placement.
		/// </summary>
		public static bool IsReady(string zone) => isInitialized;

		public static void Show() => Show(null, null);

		public static void Show(string zone, ShowOptions options)
		{
			Debug.Log("[UnityAds] shown: " + (zone ?? "default") + " -> " + ShowResult.Finished);
			// The callback comes at once with Finished and no ad is shown; Unity Ads calls back
			// when the ad closes, and may give Skipped or Failed.
			options?.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}

namespace Heyzap
{
	public static class HeyzapAds
	{
		public static void Start(string publisherId, int flags) => Debug.Log("[Heyzap] started: " + publisherId + " flags " + flags);
	}

	public static class HZInterstitialAd
	{
		static bool available;
		public static void Fetch() { available = true; Debug.Log("[Heyzap] interstitial fetched"); }
		public static bool IsAvailable() => available;
		public static void Show()
		{
			Debug.Log("[Heyzap] interstitial " + (available ? "shown" : "not available"));
			available = false;
		}
	}

	public static class HZIncentivizedAd
	{
		public delegate void AdDisplayListener(string state, string tag);
		static bool available;
		static AdDisplayListener listener;

		public static void Fetch() { available = true; Debug.Log("[Heyzap] incentivized fetched"); }
		public static bool IsAvailable() => available;
		public static void SetDisplayListener(AdDisplayListener l) { listener = l; Debug.Log("[Heyzap] incentivized listener set"); }

		public static void Show()
		{
			if (!available) { Debug.Log("[Heyzap] incentivized not available"); return; }
			available = false;
			Debug.Log("[Heyzap] incentivized shown: incentivized_result_complete");
			listener?.Invoke("incentivized_result_complete", "default");
		}
	}
}

namespace ChartboostSDK
{
	public enum CBImpressionError { Internal, NoAdFound }

	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");
		public readonly string name;
		public CBLocation(string name) { this.name = name; }
		public override string ToString() => name;
	}

	public static class Chartboost
	{
		public static event Action<bool> didInitialize;
		public static event Action<CBLocation, CBImpressionError> didFailToLoadRewardedVideo;
		public static event Action<CBLocation> didDismissRewardedVideo, didCloseRewardedVideo, didClickRewardedVideo, didCacheRewardedVideo;
		public static event Func<CBLocation, bool> shouldDisplayRewardedVideo;
		public static event Action<CBLocation, int> didCompleteRewardedVideo;

		public static void cacheInterstitial(CBLocation loc) => Debug.Log("[Chartboost] interstitial cached: " + loc);
		public static void showInterstitial(CBLocation loc) => Debug.Log("[Chartboost] interstitial shown: " + loc);
		public static void showMoreApps(CBLocation loc) => Debug.Log("[Chartboost] more apps shown: " + loc);

		public static void showRewardedVideo(CBLocation loc)
		{
			bool show = shouldDisplayRewardedVideo == null || shouldDisplayRewardedVideo(loc);
			Debug.Log("[Chartboost] rewarded video " + (show ? "shown" : "not shown") + ": " + loc);
			if (!show) return;
			// Reports a completed reward of 1 and the close at once, with no video played; the
			// other events declared here, didInitialize among them, are never raised by this stub.
			didCompleteRewardedVideo?.Invoke(loc, 1);
			didCloseRewardedVideo?.Invoke(loc);
		}
	}
}

public enum GADBannerSize { BANNER, SMART_BANNER, MEDIUM_RECTANGLE, FULL_BANNER, LEADERBOARD }

public class GoogleMobileAdSettings
{
	public static GoogleMobileAdSettings Instance { get; } = new GoogleMobileAdSettings();
	public string Android_BannersUnitId, Android_InterstisialsUnitId, Android_RewardedVideoAdUnitId;
	public string IOS_BannersUnitId, IOS_InterstisialsUnitId, IOS_RewardedVideoAdUnitId;
	public string WP8_BannersUnitId, WP8_InterstisialsUnitId, WP8_RewardedVideoAdUnitId;
}

public static class UM_AdManager
{
	static int lastBanner;

	public static void ResetActions() => Debug.Log("[Ads] actions reset");
	public static void Init() => Debug.Log("[Ads] init");
	public static void StartInterstitialAd() => Debug.Log("[Ads] interstitial started");
	public static void LoadInterstitialAd() => Debug.Log("[Ads] interstitial loaded");
	public static void ShowInterstitialAd() => Debug.Log("[Ads] interstitial shown");

	public static int CreateAdBanner(TextAnchor anchor, GADBannerSize size)
	{
		lastBanner++;
		Debug.Log("[Ads] banner " + lastBanner + " created: " + anchor + " " + size);
		return lastBanner;
	}

	public static void ShowBanner(int id) => Debug.Log("[Ads] banner " + id + " shown");
	public static void HideBanner(int id) => Debug.Log("[Ads] banner " + id + " hidden");
}
