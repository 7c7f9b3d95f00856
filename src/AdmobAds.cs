/*
 * Wraps the GoogleMobileAd plugin for interstitial and rewarded video ads. Awake initializes the
 * plugin. Start loads the first rewarded video and subscribes the reward handlers. CallADs and
 * CallRewardADs each show an ad and then at once request the next one. When the plugin reports a
 * reward, HandleOnRewarded gives the bonus item and notifies the UI. Instance finds the scene's
 * AdmobAds on first use and caches it.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdmobAds : MonoBehaviour {

	private static AdmobAds _instance;

	public static AdmobAds Instance
	{
		get
		{
			// Searches the scene only while nothing is cached; if no AdmobAds exists, the getter
			// returns null.
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(AdmobAds)) as AdmobAds;
			}
			
			return _instance;
		}
	}


	void Awake()
    {

        GoogleMobileAd.Init();

    }

	void Start () {
		GoogleMobileAd.LoadRewardedVideo();
		GoogleMobileAd.OnRewardedVideoLoaded += HandleOnRewardedVideoLoaded;
		GoogleMobileAd.OnRewardedVideoAdClosed += HandleOnRewardedVideoAdClosed;

		GoogleMobileAd.OnRewarded += HandleOnRewarded;
	}

	void Update () {
	
	}

	public void AdsInit()
	{
		// The interstitial handlers and the first interstitial load are set up only here, and only
		// when the plugin does not report itself as already initialized.
		if (!GoogleMobileAd.IsInited)
		{
			GoogleMobileAd.Init();
			GoogleMobileAd.OnInterstitialLoaded += HandleOnInterstitialLoaded;
			GoogleMobileAd.OnInterstitialClosed += OnInterstisialsClosed;
			GoogleMobileAd.OnInterstitialOpened += OnInterstisialsOpen;

			GoogleMobileAd.OnRewardedVideoLoaded += HandleOnRewardedVideoLoaded;
			GoogleMobileAd.OnRewardedVideoAdClosed += HandleOnRewardedVideoAdClosed;

			GoogleMobileAd.OnRewarded += HandleOnRewarded;

			GoogleMobileAd.LoadInterstitialAd();
		}
	}

	public void HandleOnInterstitialLoaded()
	{
	}

	void OnInterstisialsOpen()
    {
    }

    void OnInterstisialsClosed()
    {
    }

	public void HandleOnRewardedVideoLoaded()
	{
	
	}

	public void HandleOnRewardedVideoAdClosed()
	{
		
	}

	public void CallADs()
	{
		GoogleMobileAd.ShowInterstitialAd();
		// Loading right after showing means a later CallADs normally finds an interstitial ready.
		GoogleMobileAd.LoadInterstitialAd();
	}

	public void CallRewardADs()
	{
		GoogleMobileAd.ShowRewardedVideo();
		GoogleMobileAd.LoadRewardedVideo();
	}

	/// <summary>
	/// The item name and amount from the plugin are not used, so every reward gives the same bonus,
	/// followed by the UI completion call.
	/// </summary>
	private void HandleOnRewarded(string item, int amount)
	{
		Debug.Log("보상");
		ItemCountManager.Instance.GetBonusItem();
		UiManager.Instance.BonusGetComplete();
	}
}
