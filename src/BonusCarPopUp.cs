using UnityEngine;

/// <summary>
/// Shows the last item grant that ItemCountManager recorded.
/// </summary>
public class BonusCarPopUp : MonoBehaviour {

	private static BonusCarPopUp _instance;

	public static BonusCarPopUp Instance
	{
		get
		{
			if( _instance == null )
			{    
				_instance = FindObjectOfType(typeof(BonusCarPopUp)) as BonusCarPopUp;
			}
			return _instance;
		}
	}

	// itemnum 순서: 1 되돌리기, 2 부수기, 3 청소, 4 업그레이드
	public GameObject[] objItem;
	public UILabel labelItemCount;

	public void UpdateString()
	{
		for( int i = 0; i < objItem.Length; i++ )
		{
			objItem[i].gameObject.SetActive(i == ItemCountManager.Instance.itemnum - 1);
		}
		labelItemCount.text = "x" + ItemCountManager.Instance.itemCount;
	}
}
