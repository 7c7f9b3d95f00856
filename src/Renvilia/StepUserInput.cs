/*
 * Enables swipes and saves on entry. While waiting, it saves again whenever GameSave.s_saveFlag is
 * set. On leave it disables swipes before deactivating.
 */
using UnityEngine;

namespace Renvilia
{
	public class StepUserInput : Step
	{
		public override void OnEnter ()
		{
			base.OnEnter ();
			
			InstanceAvatar.Get<ScrollHandler>().IsScrollEnable = true;
			
			GameSave.Save();
		}
		public override void OnUpdate ()
		{
			// 세이브 플래그가 true면 저장함
			if(GameSave.s_saveFlag)
			{
				GameSave.Save();
			}
		}
		public override void OnLeave ()
		{
			InstanceAvatar.Get<ScrollHandler>().IsScrollEnable = false;
			
			base.OnLeave();
		}
	}//Class StepUserInput : Step
}// Namespace Renvilia
