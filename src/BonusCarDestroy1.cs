/*
 * Same behaviour as BonusCarDestroy, for the second car. BonusCarManager calls AniStart here only
 * after activating objCar02. Because it sets sltCar to 1 first, the check below normally picks
 * "UpMoveCar".
 */
using UnityEngine;

public class BonusCarDestroy1 : MonoBehaviour {

	private static BonusCarDestroy1 _instance;

    public AudioSource m_audioSource;

	public static BonusCarDestroy1 Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(BonusCarDestroy1)) as BonusCarDestroy1;
			}
			
			return _instance;
		}
	}

	public Animation ani;
	
	// Use this for initialization
	void Start () {
		
	}
	
	/// <summary>
	/// The clip is chosen by sltCar, not by which car this is: 0 gives "DownMoveCar" and 1 gives
	/// "UpMoveCar".
	/// </summary>
	public void AniStart(){
		if (BonusCarManager.Instance.sltCar == 0) {
			
			ani.Rewind ();
			ani.Play ("DownMoveCar");
			
		} else if (BonusCarManager.Instance.sltCar == 1) {
			ani.Rewind ();
			ani.Play ("UpMoveCar");
		}
	}
	
	void OnDestroy()
	{
		if(m_audioSource != null)
			m_audioSource.Stop();
	}

	/// <summary>
	/// Opens the bonus-car prompt, then hides both bonus cars.
	/// </summary>
	public void OpenPop(){
		Debug.Log ("push");
		UiManager.Instance.BonusCarWant ();
		BonusCarManager.Instance.OffBonusCar ();
		
	}
}
