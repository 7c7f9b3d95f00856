// Stand-ins for the ad SDKs (Unity Ads and the AdMob plug-in). No ad service is reached and none is
// rebuilt: an ad is "shown" by printing a line and raising the SDK's callbacks, as the SDK would
// after a finished ad.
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
		/// <summary>How a shown ad ends: Finished, unless a test sets another result.</summary>
		public static ShowResult result = ShowResult.Finished;

		public static bool isSupported { get { return true; } }
		public static bool isInitialized { get; private set; }

		public static void Initialize(string gameId, bool testMode)
		{
			isInitialized = true;
			Console.WriteLine("[ads] Unity Ads initialized");
		}

		public static bool IsReady(string placementId) { return isInitialized; }

		public static void Show(string placementId, ShowOptions options)
		{
			Console.WriteLine("[ads] Unity Ads " + placementId + ": " + result);
			if(options != null && options.resultCallback != null)
				options.resultCallback(result);
		}
	}
}

public static class GoogleMobileAd
{
	public static event Action OnInterstitialLoaded;
	public static event Action OnInterstitialOpened;
	public static event Action OnInterstitialClosed;
	public static event Action OnRewardedVideoLoaded;
	public static event Action OnRewardedVideoAdClosed;
	public static event Action<string, int> OnRewarded;

	static bool s_interstitialLoaded;
	static bool s_rewardedLoaded;

	public static bool IsInited { get; private set; }

	public static void Init() { IsInited = true; }

	public static void LoadInterstitialAd()
	{
		s_interstitialLoaded = true;
		Raise(OnInterstitialLoaded);
	}

	public static void ShowInterstitialAd()
	{
		Console.WriteLine("[ads] AdMob interstitial" + (s_interstitialLoaded ? "" : ": none loaded"));
		if(!s_interstitialLoaded)
			return;
		s_interstitialLoaded = false;
		Raise(OnInterstitialOpened);
		Raise(OnInterstitialClosed);
	}

	public static void LoadRewardedVideo()
	{
		s_rewardedLoaded = true;
		Raise(OnRewardedVideoLoaded);
	}

	public static void ShowRewardedVideo()
	{
		Console.WriteLine("[ads] AdMob rewarded video" + (s_rewardedLoaded ? "" : ": none loaded"));
		if(!s_rewardedLoaded)
			return;
		s_rewardedLoaded = false;
		Raise(OnRewarded, "reward", 1);
		Raise(OnRewardedVideoAdClosed);
	}

	// Handlers of objects that a finished scene destroyed are passed over.
	static void Raise(Delegate handlers, params object[] args)
	{
		if(handlers == null)
			return;
		foreach(Delegate d in handlers.GetInvocationList())
		{
			UnityEngine.Object target = d.Target as UnityEngine.Object;
			if(ReferenceEquals(target, null) || target)
				d.DynamicInvoke(args);
		}
	}
}
