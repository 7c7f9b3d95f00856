/*
 * Shows progress toward the stage's highest mission block in two forms: "current grade / target
 * grade" text and a slider fill. During play, Update polls BlockManager.MaxBlockType every frame
 * and refreshes only when it changes. OnEnable refreshes once whenever the object is shown.
 */
using UnityEngine;

namespace Renvilia
{
	public class MissionTargetStatus : MonoBehaviour
	{
		#region public variable
		public UILabel m_labelTargetName;
		public UILabel m_labelTargetCount;
		public UISlider m_uiSlider;
		#endregion
		#region member variable
		protected long m_currTarget;
		#endregion
		#region callback function
		private void Update ()
		{
			if(false == PlayManager.Instance.IsPlaying)
				return;
			
			if(m_currTarget != BlockManager.Instance.MaxBlockType)
			{
				m_currTarget = BlockManager.Instance.MaxBlockType;
				UpdateCount();
			}
		}
		private void OnEnable()
		{
			UpdateCount();
		}
		#endregion
		
		#region method
		protected void UpdateCount()
		{
			if(null == StageManager.Instance || null == StageManager.Instance.currStage)
				return;
			
			// Both values go through Block.GetGrade, so the text and slider compare grades rather
			// than raw types. The slider value is their ratio; for example, grade 3 of 5 gives
			// 0.6.
			int curr = Block.GetGrade(BlockManager.Instance.MaxBlockType);
			int tot = Block.GetGrade(StageManager.Instance.currStage.m_maxType);
			
			m_labelTargetCount.text = string.Format("{0}/{1}", curr, tot);
			m_uiSlider.value = (float)curr/(float)tot;
		}
		protected void UpdateName()
		{
			if(null == BlockManager.Instance || null == BlockManager.Instance.PrefBlock)
				return;
			
			Block block = BlockManager.Instance.PrefBlock.GetComponent<Block>();
			m_labelTargetName.text = SlXmlMgr.Instance.GetUIText(block.m_stringNameIndex + Block.GetGrade(StageManager.Instance.currStage.m_maxType));
		}
		#endregion
	} // class MissionTargetStatus : MonoBehaviour
} // namespace Renvilia
