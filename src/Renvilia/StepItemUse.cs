using UnityEngine;

namespace Renvilia
{
	/// <summary>
	/// Step while an item waits for a block: entering clears the selection, so only a tap made
	/// after choosing the item counts.
	/// </summary>
	public class StepItemUse : Step
	{
		public override void OnEnter ()
		{
			base.OnEnter ();
			BaseInstance<BlockSelected>.Instance.OnEnter();
		}
	} // class StepItemUse : Step
} // namespace Renvilia
