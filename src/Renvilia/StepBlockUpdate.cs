/*
 * On entry, calls BlockUpdate on a copied array of all active blocks. On its first update it moves
 * on to the mission check step.
 */
using UnityEngine;

namespace Renvilia
{
	public class StepBlockUpdate : Step
	{
		public override void OnEnter ()
		{
			base.OnEnter ();
			
			Block[] blocks = InstanceAvatar.Get<BlockManager>().ActiveBlock.ToArray();
			foreach(Block block in blocks)
			{
				block.BlockUpdate();
			}
		}
		public override void OnUpdate ()
		{
			InstanceAvatar.Get<StepManager>().SetNextStep("StepMissionCheck");
		}
	} // class StepBlockUpdate : Step
} // namespace Renvilia
