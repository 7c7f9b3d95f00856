/*
 * On entry, stores a snapshot of the block numbers and the score in RememberBlocksManager, then
 * clears blocks. It moves to the block update step once no counted event is still running.
 */
using UnityEngine;

namespace Renvilia
{
	public class StepMove : Step
	{
		public override void OnEnter ()
		{
			base.OnEnter ();
			
			RememberBlocksManager.Instance.AddRemember(BlockManager.Instance.GetBlockNumsArray(), PlayManager.Instance.Score);
			BlockManager.Instance.ClearBlock(false);			
		}
		public override void OnUpdate ()
		{
			if(false == BaseInstance<EventCountManager>.Instance.IsEvent())
			{
				BaseInstance<StepManager>.Instance.SetNextStep("StepBlockUpdate");
			}
		}
	} // class StepMove : Step
} // namespace Renvilia
