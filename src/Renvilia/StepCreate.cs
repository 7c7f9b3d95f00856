/*
 * Places new blocks on entry. Up to the stage's m_createCount times, it picks a random empty slot,
 * creates a block there, registers it with BlockManager, draws its type from the stage's weighted
 * rates and plays the create animation. It stops early when no slot is empty. Its first update
 * hands control to user input.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Renvilia
{
	public class StepCreate : Step
	{
		public override void OnEnter ()
		{
			base.OnEnter ();
			
			BlockManager bm = BlockManager.Instance;
			for(int i=0; i<StageManager.Instance.currStage.m_createCount; ++i)
			{
				// Empty slots are fetched again on each pass because the previous pass filled one.
				List<int> emptySpaceIndexes = bm.GetEmptyPositions();
				if(0 < emptySpaceIndexes.Count)
				{
					int number = emptySpaceIndexes[Random.Range(0, emptySpaceIndexes.Count)];
					Point point = PlayManager.Instance.ChangeToPoint(number);
					
					Block block = bm.CreateBlock(point.x, point.y);
					block.Init();
					block.Index = number;
					block.TargetIndex = number;
					bm.SetBlock(point.x, point.y, block);
					block.transform.position = SlotManager.Instance.GetPosition(number);

					block.Type = StageManager.Instance.currStage.CreateBlock();					
					block.ActAni("block_create");
					
					BlockManager.Instance.MaxBlockType = block.Type;
				}
				else
				{
					return;
				}
			}
		}
		public override void OnUpdate ()
		{
			StepManager.Instance.SetNextStep("StepUserInput");
		}
	} // class StepCreate : Step
} // namespace Renvilia
