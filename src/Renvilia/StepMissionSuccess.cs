/*
 * Finds the block with the largest type, hands the negation of its position to
 * MissionSuccessDirect and starts the zoom. Each update waits for the zoom to reach DIRECT_NONE,
 * then shows the clear popup. If the selected stage is beyond clearStageNum, it records that stage
 * as the new highest cleared stage.
 */
using UnityEngine;

namespace Renvilia
{
	public class StepMissionSuccess : Step
	{
		public override void OnEnter ()
		{
			base.OnEnter ();
			
			Block maxBlock = null;
			long maxType = 0;
			foreach(Block block in BlockManager.Instance.ActiveBlock)
			{
				if(maxType < block.Type)
				{
					maxBlock = block;
					maxType = block.Type;
				}
			}
			BaseInstance<MissionSuccessDirect>.Instance.MissionSuccessPos = -maxBlock.transform.position;
			BaseInstance<MissionSuccessDirect>.Instance.OnEnter();
		}
		public override void OnUpdate ()
		{
			if(MissionSuccessDirect.eState.DIRECT_NONE == BaseInstance<MissionSuccessDirect>.Instance.State)
			{
				UiManager.Instance.OnGameClearPop();
				
				if(GameStartManager.Instance.currentSelectStage > GameStartManager.Instance.clearStageNum)
				{
					Debug.Log("스테이지 클리어 증가");
					GameStartManager.Instance.clearStageNum = GameStartManager.Instance.currentSelectStage;
					GameStartManager.Instance.clearStage[GameStartManager.Instance.currentSelectStage] = true;
				}
			}
		}
	} // class StepMissionSuccess : Step
} // namespace Renvilia
