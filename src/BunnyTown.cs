using UnityEngine;

/// <summary>
/// Carrots earned by merges, gift points, and the town's bunnies, one for each cleared stage.
/// </summary>
public class BunnyTown : MonoBehaviour {

	private static BunnyTown _instance;

	public static BunnyTown Instance
	{
		get
		{
			if( _instance == null )
			{    
				_instance = FindObjectOfType(typeof(BunnyTown)) as BunnyTown;
			}
			return _instance;
		}
	}

	public int haveCarrot;
	public int haveCarrotMax = 100;
	public int giftPoint;

	// 스테이지마다 한 마리
	public GameObject[] townBunny;

	public UILabel labelCarrot;
	public UILabel labelGiftPoint;

	public void GetCarrot()
	{
		haveCarrot ++;
		UiManager.Instance.OnGetCarrot();
		UpdateString();
	}

	public void OnBunny()
	{
		for( int i = 0; i < townBunny.Length; i++ )
		{
			townBunny[i].gameObject.SetActive(GameStartManager.Instance.clearStage[i]);
		}
	}

	public void UpdateGiftPoint()
	{
		labelGiftPoint.text = giftPoint.ToString();
	}

	public void UpdateString()
	{
		labelCarrot.text = haveCarrot.ToString();
		UpdateGiftPoint();
	}
}
