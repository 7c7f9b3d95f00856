/*
 * Shows an item's explanation by setting the label to SlXmlMgr's UI text at the given index.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Renvilia
{
	public class ItemUseExplain : BaseInstance<ItemUseExplain> 
	{
		public UILabel m_uiLabel;
		
		public void Show(int stringIndex)
		{
			m_uiLabel.text = SlXmlMgr.Instance.GetUIText(stringIndex);
		}
	}
}
