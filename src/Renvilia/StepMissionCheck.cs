/*
 * Decides what follows a move, once EventCountManager reports no running event. If the success
 * condition was already handled, it returns straight to block creation. Otherwise, a completed
 * mission sets SUCCESS, sets ConditionChecked so the success step is reached only once, and moves
 * there. A PROGRESS state leads to block creation instead.
 */
using UnityEngine;

namespace Renvilia
{
	public class StepMissionCheck : Step
	{
		public override void OnEnter ()
		{
			base.OnEnter ();
		}
		public override void OnUpdate ()
		{
			if(true == BaseInstance<EventCountManager>.Instance.IsEvent())
				return;
			
			if(PlayManager.Instance.ConditionChecked)
			{
				BaseInstance<StepManager>.Instance.SetNextStep("StepCreate");
				return;
			}
			
			if(StageManager.Instance.currStage.IsMissionAccomplish())
			{
				PlayManager.Instance.MissionState = eMissionState.SUCCESS;
				Debug.Log("Mission Success");
			}
		
			switch(PlayManager.Instance.MissionState)
			{
			case eMissionState.PROGRESS:
				BaseInstance<StepManager>.Instance.SetNextStep("StepCreate");
				break;
			case eMissionState.SUCCESS:
				PlayManager.Instance.ConditionChecked = true;
				BaseInstance<StepManager>.Instance.SetNextStep("StepMissionSuccess");
				break;
			}
		}
	} // class StepMissionCheck : Step
} // namespace Renvilia
