/*
 * Builds the list of the current stage's block types in a grid and tears it down again. ShowList
 * always clears the grid first. It then either fills the grid and disables swipe input, or
 * re-enables swipes and hides the close button. Start calls it with false, so the list begins
 * hidden.
 */
using UnityEngine;

namespace Renvilia
{
	public class ShowMissionBlocks : BaseInstance<ShowMissionBlocks>
	{
		public UIPanel		m_panel;
		public UIGrid		m_grid;
		public GameObject	m_goClose;
		
		private void Start ()
		{
			ShowList(false);
		}
		
		#region method
		protected void ShowList(bool show)
		{
			Clear();
			Help.ResetPanel(m_panel);
			
			if(show)
			{
				m_goClose.SetActive(true);
				ScrollHandler.Instance.IsScrollEnable = false;
				
				// If the stage index is not above clearStageNum, every entry is highlighted.
				// Otherwise only types up to the largest made so far are highlighted. Types double
				// from 2, so a stage maximum of 32 lists 2, 4, 8, 16 and 32.
				bool showPlus = PlayManager.Instance.data.m_stageIndex <= GameStartManager.Instance.clearStageNum;
				
				long maxTypeOfStage = StageManager.Instance.currStage.m_maxType;
				long maxTypeOfUse = BlockManager.Instance.MaxBlockType;
				for(long i=2; i<=maxTypeOfStage; i*=2)
				{
					GameObject go = Object.Instantiate(BlockManager.Instance.PrefBlock);
					go.name = string.Format("{0:00,000,000,000}", i);
					Help.SetParent(go.transform, m_grid.transform, Help.eSetAttachType.RESTORE);
					
					Block block = go.GetComponent<Block>();
					block.Type = i;
					block.ShowHighlight(showPlus || block.Type <= maxTypeOfUse);
					
					block.m_labelNumberForBlockList.gameObject.SetActive(true);
				}
				m_grid.Reposition();
			}
			else
			{
				ScrollHandler.Instance.IsScrollEnable = true;
				m_goClose.SetActive(false);
			}
		}
		#endregion
		#region public method
		public void Show()
		{
			ShowList(true);
		}
		public void Clear()
		{
			Help.RemoveAllChild(m_grid.transform);
		}
		public void Close()
		{
			ShowList(false);
		}
		#endregion
	} // class ShowMissionBlocks
} // namespace Renvilia
