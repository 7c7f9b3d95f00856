/*
 * Sets up rewarded video ads and a once-a-day bonus. Start compares today's date with the date
 * kept in PlayerPrefs to set dailyCheck, and UiManager's start-up sequence later calls SendItem to
 * grant the day's item and reset the share state. IncreaseCount shows a rewarded video while the
 * daily limit allows it, and HandleShowResult grants by RewardType when the video finishes.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAds : MonoBehaviour
{

	static UnityAds _instance;

	[SerializeField]
	private string androidGameId = "YOUR_UNITY_ADS_GAME_ID";
	[SerializeField]
	private string iosGameId     = string.Empty;

	[SerializeField]
	private bool		 testMode    = false;


	public static UnityAds Instance
	{
		get
		{
			if( _instance == null )
			{    
				_instance = FindObjectOfType(typeof(UnityAds)) as UnityAds;
			}
			return _instance;
		}
	}


	/// <summary>
	/// Initializes only when ads are supported and not yet initialized, so running Start again does
	/// not initialize twice.
	/// </summary>
	void Start ()
	{
		CompareDay();
		// Initialize Unity Ads:
		string gameId = null;
		gameId = androidGameId;
		
		if (Advertisement.isSupported && !Advertisement.isInitialized)
			Advertisement.Initialize (gameId, testMode)	;

	}


	/// <summary>
	/// ToShortDateString follows the current culture, and equal strings mean the same day. An empty
	/// stored value, as on first run, never matches, so dailyCheck becomes true.
	/// </summary>
	public void CompareDay()
	{
		string strWebNow    = System.DateTime.Now.ToShortDateString();
		string strPrevDate  = PlayerPrefs.GetString(_strPrevDate, string.Empty);
		if ( 0 == strWebNow.CompareTo(strPrevDate) )
		{
			dailyCheck = false;
		}
		else if ( 0 != strWebNow.CompareTo(strPrevDate) )
		{
			dailyCheck = true;
			// The daily ad count resets here, and again in SendItem, after the save has been loaded
			// over it. SaveDay has to be called for the date to stick.
			dailyCurrentCount = 0;
		}
	}

	/// <summary>
	/// Until this runs, CompareDay sees a new day on every start.
	/// </summary>
	public void SaveDay()
	{
		string strWebNow = System.DateTime.Now.ToShortDateString();
		PlayerPrefs.SetString(_strPrevDate, strWebNow);
	}

	/// <summary>
	/// The share button is hidden first and shown again only while the share bonus is unclaimed; a
	/// daily grant clears that claim, so sharing pays again each new day.
	/// </summary>
	public void SendItem()
	{
		UiManager.Instance.btnShare.gameObject.SetActive(false);
		if( dailyCheck )
		{
			UiManager.Instance.BonusGetComplete();
			ItemCountManager.Instance.GetBonusItemOne();
			BonusCarPopUp.Instance.UpdateString();
			dailyCheck = false;
			dailyCurrentCount = 0;
			UiManager.Instance.boolShareCheck = false;
		}
		if( !UiManager.Instance.boolShareCheck)
		{
			UiManager.Instance.OnBtnShare();
		}
	}
		public int dailyCurrentCount ;
		public int dailyCount = 23;

		public bool dailyCheck;


		protected string _strPrevDate = "RecconectDate";


		/// <summary>
		/// The count grows only when a video is ready, so a missing video does not use up the
		/// allowance. At dailyCount 23, a count of 22 becomes 23 and plays a video; at 23 nothing
		/// happens.
		/// </summary>
		public void IncreaseCount()
		{
			if( dailyCurrentCount < dailyCount && Advertisement.IsReady("rewardedVideo"))
			{
				dailyCurrentCount ++;
				UnityAD_Button();
			}
		}

		/// <summary>
		/// 0 grants a bonus item and 1 closes the can't-move popup and enters sorting.
		/// UnityAD_Button always sets 1.
		/// </summary>
		public int RewardType ;



		public void UnityAD_Button()
		{
		RewardType = 1;
			ShowRewardedAd();
		}
		





		public void ShowRewardedAd()
		{
			// If no ad is ready, nothing is shown.
			if (Advertisement.IsReady("rewardedVideo"))
			{
				var options = new ShowOptions {resultCallback = HandleShowResult};
				Advertisement.Show("rewardedVideo", options);
			}
			else
			{
			}
		}




		/// <summary>
		/// Only a finished video grants anything; a skipped or failed one is just logged.
		/// </summary>
		private void HandleShowResult(ShowResult result)
		{
			switch (result)
			{
			case ShowResult.Finished:
				Debug.Log ("The ad was successfully shown.");
				if( RewardType == 0 )
				{
					UiManager.Instance.BonusGetComplete();
					ItemCountManager.Instance.GetBonusItemOne();
					BonusCarPopUp.Instance.UpdateString();
				}
				else if( RewardType ==1)
				{
					UiManager.Instance.OFFCanNotMovePop();
					Renvilia.BlockSorting.Instance.OnEnter();
				}
				break;
			case ShowResult.Skipped:
				Debug.Log ("The ad was skipped before reaching the end.");
				break;
			case ShowResult.Failed:
				Debug.LogError ("The ad failed to be shown.");
				break;
			}
		}




	}
