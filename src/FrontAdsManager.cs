using UnityEngine;

/// <summary>
/// Interstitial ads between stages, counted in merges, unless the ads removal was bought.
/// </summary>
public class FrontAdsManager : MonoBehaviour {

	private static FrontAdsManager _instance;

	public static FrontAdsManager Instance
	{
		get
		{
			if( _instance == null )
			{    
				_instance = FindObjectOfType(typeof(FrontAdsManager)) as FrontAdsManager;
			}
			return _instance;
		}
	}

	// 광고 제거 구매 여부, 세이브에서만 불러옴
	public bool buyAds;
	public GameObject btnBuyAds;

	public int adsMove;
	public int adsMoveTarget = 30;

	public void CheckBuyAds()
	{
		if( buyAds )
		{
			btnBuyAds.gameObject.SetActive(false);
		}
	}

	public void IncreaseAdsMove()
	{
		adsMove ++;
	}

	/// <summary>
	/// At a stage start or restart: once the counted merges reach adsMoveTarget, one interstitial
	/// is shown and the count starts again.
	/// </summary>
	public void CheckCallAds()
	{
		if( buyAds )
		{
			return;
		}

		if( adsMove >= adsMoveTarget )
		{
			AdmobAds.Instance.CallADs();
			adsMove = 0;
		}
	}
}
