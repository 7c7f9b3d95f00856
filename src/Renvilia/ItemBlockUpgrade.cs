/*
 * Item that doubles the type of one chosen block. OnActive enables polling, registers this item as
 * ItemManager.ActiveItem and shows numbers and upgrade marks on every active block. Once a block
 * is selected, Update checks the doubled type against the limits, spends one item and stores an
 * undo snapshot. It then upgrades the block, counts it toward the mission and picks the next step.
 * OnDeactive hides the marks and clears ActiveItem.
 */
using UnityEngine;
namespace Renvilia
{
	public class ItemBlockUpgrade : Item
	{
		void Start()
		{
			enabled = false;
		}
		
		// Update is called once per frame
		void Update ()
		{
			if(BaseInstance<BlockSelected>.Instance.Selected)
			{
				Block selectedBlock = BaseInstance<BlockSelected>.Instance.Selected;
				
				long nextType = selectedBlock.Type * 2;

                long xmlMinLimitType = BaseInstance<XmlManager>.Instance.GetXml("Environment", string.Empty).Getlong("min_limit_type", "DATA");
				// Going above the XML min_limit_type requires a block of that type to have been
				// reached already. With a limit of 64 and MaxBlockType 128, a 64 may become 128
				// but a 128 may not become 256. A rejected block stays selected and the item stays
				// active.
				if(xmlMinLimitType < nextType && selectedBlock.Type * 2 > BaseInstance<BlockManager>.Instance.MaxBlockType)
				{
					return;
				}
					
				// The stage's m_maxType is a hard cap on the doubled type.
				if(selectedBlock.Type * 2 > BaseInstance<StageManager>.Instance.currStage.m_maxType)
				{
					return;
				}
				
				ItemCountManager.Instance.UpgradeItemUse();
				
				OnDeactive();
				
				// 블록 기억
				BaseInstance<RememberBlocksManager>.Instance.AddRemember(BaseInstance<BlockManager>.Instance.GetBlockNumsArray(),
				                                                         BaseInstance<PlayManager>.Instance.Score);
				
				// OnDeactive has already disabled this component; clearing the selection also
				// stops later polls from finding this block.
				BaseInstance<BlockSelected>.Instance.Selected = null;
				
				selectedBlock.Next(selectedBlock.Type * 2);
				
				// 미션 체크
				BaseInstance<StageManager>.Instance.currStage.MissionCount(selectedBlock.Type);
				
				BaseInstance<EffectManager>.Instance.CreateEffect("fx_up", BaseInstance<BlockManager>.Instance.transform, selectedBlock.transform.position);
				
				// 미션 체크
				if(BaseInstance<StageManager>.Instance.currStage.IsMissionAccomplish())
				{
					BaseInstance<StepManager>.Instance.SetNextStep("StepMissionCheck");
				}
				else
				{
                    BaseInstance<StepManager>.Instance.SetNextStep("StepUserInput");
				}
			}
		}
		
		public void UseItem()
		{
            if (ItemCountManager.Instance.upgradeCount == 0)
			{
				UiManager.Instance.OnShop();
				return;
			}
			
            if (ItemCountManager.Instance.upgradeCount >= 1)
			{
				OnActive();
            }
		}
		
		public override void OnActive ()
		{
			base.OnActive ();
			enabled = true;

            BaseInstance<ScrollHandler>.Instance.IsScrollEnable = false;
            BaseInstance<ItemManager>.Instance.OnItem(true);
            BaseInstance<ItemManager>.Instance.ActiveItem = this;
			BaseInstance<ItemUseExplain>.Instance.Show(m_itemExplainIndex);
			
            foreach (Block block in BaseInstance<BlockManager>.Instance.ActiveBlock)
            {
                block.ShowNumber(true);
                block.ShowUpgrade(true);
            }
		}
		
		public override void OnDeactive ()
		{
            // The marks are hidden before the base call. ActiveItem is cleared so that
            // ItemUseCancel no longer targets this item.
            foreach (Block block in BaseInstance<BlockManager>.Instance.ActiveBlock)
			{
				block.ShowNumber(false);
                block.ShowUpgrade(false);
			}
			base.OnDeactive ();
            BaseInstance<ScrollHandler>.Instance.IsScrollEnable = true;
			enabled = false;
            BaseInstance<ItemManager>.Instance.ActiveItem = null;
            BaseInstance<ItemManager>.Instance.OnItem(false);
		}
	}
}
