/*
 * Spawns a bonus car on a timer and chooses between two rewarded-ad providers. Update advances a
 * timer and, once it reaches enterTimeTarget while UiManager allows it, activates one of two cars
 * at random. The car's index is recorded in sltCar, which the car scripts read to pick their
 * animation.
 */
using UnityEngine;
using Renvilia;

public class BonusCarManager : MonoBehaviour {

	private static BonusCarManager _instance;

	public static BonusCarManager Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(BonusCarManager)) as BonusCarManager;
			}
			
			return _instance;
		}
	}

	public float enterTime;
	public float enterTimeTarget;
	public GameObject objCar01;
	public GameObject objCar02;

	public GameObject parents;

	public int sltCar;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The timer keeps counting while entry is blocked. For example, with a target of 30, a car
		// enters on the first frame after the flag clears once 30 seconds have passed.
		enterTime += Time.deltaTime;


		if (enterTime >= enterTimeTarget && UiManager.Instance.boolCanEnterCar == false) {
			EnterCar();
			enterTime = 0;
		}
	}

	public void EnterCar(){
		// The integer Random.Range excludes its upper bound, so num is 0 or 1.
		int num = Random.Range (0, 2);
		if (num == 0) {
			objCar01.gameObject.SetActive(true);
			// Set before AniStart, because AniStart reads sltCar to choose its clip.
			sltCar = 0;
			BonusCarDestroy.Instance.AniStart();
		} else if (num == 1) {
			objCar02.gameObject.SetActive(true);
			sltCar = 1;
			BonusCarDestroy1.Instance.AniStart();
		}
	}

	public void OffBonusCar() {
	
		objCar01.gameObject.SetActive(false);
		objCar02.gameObject.SetActive(false);
	}

	public void CallAds()
	{
		// Picks AdMob or UnityAds at random, with roughly equal chance.
		int num = Random.Range (0, 2);
		if (num == 0) {
			AdmobAds.Instance.CallRewardADs();
		} else if (num == 1) {
			// RewardType is set before the ad is shown.
			UnityAds.Instance.RewardType = 0;
			UnityAds.Instance.ShowRewardedAd();
		}
	}
}
