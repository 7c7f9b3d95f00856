/*
 * Activating an item makes it ItemManager's active item and moves StepManager to item use;
 * deactivating clears it and returns to user input.
 */
using UnityEngine;

namespace Renvilia
{
	public class Item : MonoBehaviour
	{
		public int m_itemExplainIndex = 0;

		public virtual void OnActive()
		{
			ItemManager.Instance.ActiveItem = this;
			StepManager.Instance.SetNextStep("StepItemUse");
		}
		
		public virtual void OnDeactive()
		{
			ItemManager.Instance.ActiveItem = null;
			StepManager.Instance.SetNextStep("StepUserInput");
		}
	}
}
