/*
 * Drives the first bonus car. AniStart plays a movement clip chosen by BonusCarManager.sltCar.
 * OpenPop shows the bonus-car prompt and hides both cars. The audio source is stopped when the
 * object is destroyed.
 */
using UnityEngine;

public class BonusCarDestroy : MonoBehaviour {

	private static BonusCarDestroy _instance;

    public AudioSource m_audioSource;

	public static BonusCarDestroy Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(BonusCarDestroy)) as BonusCarDestroy;
			}

			return _instance;
		}
	}

	public Animation ani;

	// Use this for initialization
	void Start () {
	
	}

	public void AniStart(){
		// A value of 0 plays "DownMoveCar" and 1 plays "UpMoveCar"; any other value plays nothing.
		// Rewind restarts a clip that is already running from its beginning.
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
	/// Runs when the car is tapped: the UI prompt opens first, then BonusCarManager hides both
	/// cars, not just this one.
	/// </summary>
	public void OpenPop(){
		Debug.Log ("push");
		UiManager.Instance.BonusCarWant ();
		BonusCarManager.Instance.OffBonusCar ();
		
	}
}
