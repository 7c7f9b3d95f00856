/*
 * Cancels item use: clears the block selection and deactivates the item ItemManager holds as
 * active, if any.
 */
using UnityEngine;


namespace Renvilia
{
	public class ItemUseCancel : MonoBehaviour
	{
		public void OnActive()
		{
			BaseInstance<BlockSelected>.Instance.Selected = null;
            if (BaseInstance<ItemManager>.Instance.ActiveItem != null)
            {
                BaseInstance<ItemManager>.Instance.ActiveItem.OnDeactive();
            }
		}
	}
}
