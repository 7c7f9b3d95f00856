using UnityEngine;

/// <summary>
/// Puts the UI text of key, in the current language, on this object's label.
/// </summary>
public class SlLocalize : MonoBehaviour {

	public int key;

	void OnEnable()
	{
		OnLocalize();
	}

	public void OnLocalize()
	{
		UILabel label = GetComponent<UILabel>();
		if( label != null )
		{
			label.text = SlXmlMgr.Instance.GetUIText(key);
		}
	}
}
