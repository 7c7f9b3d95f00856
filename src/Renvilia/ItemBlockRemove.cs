/*
 * Item that deletes one block the player picks. OnActive enables this component and locks
 * scrolling, and Update then polls BlockSelected until a block is chosen. Update spends one item
 * and plays the removal effect, running BlockRemove at once or from the effect's callback.
 * BlockRemove stores an undo snapshot, removes the block and moves to block creation if the board
 * is empty.
 */
using UnityEngine;
namespace Renvilia
{
	public class ItemBlockRemove : Item
	{
		public ObjectShake m_shake;
		
		void Start()
		{
			// Disabled until OnActive, so Update does not poll the selection before the item is
			// used.
			enabled = false;
		}
		
		// Update is called once per frame
		void Update ()
		{
			if(BaseInstance<BlockSelected>.Instance.Selected)
			{			
				// 아이템 개수 감소
                ItemCountManager.Instance.BreakItemUse();
				
				Block selectedBlock = BaseInstance<BlockSelected>.Instance.Selected;

				Effect effect = BaseInstance<EffectManager>.Instance.CreateEffect(
				"fx_remove", BaseInstance<BlockManager>.Instance.transform, selectedBlock.transform.position);
				if (effect == null)
				{
					BlockRemove();
				}	
				else
				{
					effect.Callback = BlockRemove;
					// Disabling here stops Update from spending another item while the effect
					// plays; BlockRemove runs later from the callback.
					enabled = false;
				}
			}
		}
		
		public void UseItem()
		{
			if(ItemCountManager.Instance.breakCount == 0)
			{
				UiManager.Instance.OnShop();
				return;
			}
			
			if(ItemCountManager.Instance.breakCount >= 1)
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
            BaseInstance<ItemUseExplain>.Instance.Show(m_itemExplainIndex);
			
		}
		
		public override void OnDeactive ()
		{
			base.OnDeactive ();
			BaseInstance<ScrollHandler>.Instance.IsScrollEnable = true;
			enabled = false;
            BaseInstance<ItemManager>.Instance.OnItem(false);
		}
		
		public void BlockRemove()
		{
            OnDeactive();
			
			// 블록 기억
			BaseInstance<RememberBlocksManager>.Instance.AddRemember(BaseInstance<BlockManager>.Instance.GetBlockNumsArray(),
			                                                         BaseInstance<PlayManager>.Instance.Score);
			
			// The selection is read again because this may run from the effect callback. It is
			// cleared so the next use starts without a selection.
			Block selectedBlock = BaseInstance<BlockSelected>.Instance.Selected;
			BaseInstance<BlockSelected>.Instance.Selected = null;
			
			// shake
			if(m_shake != null)
			{
				m_shake.OnShake();
			}
			
			BaseInstance<BlockManager>.Instance.RemoveBlock(selectedBlock);
			
			// 새로운 블록으로 턴 넘기기 체크
			int squareSize = BaseInstance<StageManager>.Instance.currStage.m_slotSize;
			Block[,] blocks = BaseInstance<BlockManager>.Instance.CurrBlocks;
			// Any remaining block ends the method; only a completely empty board advances to
			// StepCreate.
			for(int y = 0 ; y < squareSize ; y ++)
			{
				for(int x = 0 ; x < squareSize ; x ++)
				{
					if(blocks[y, x] != null)
						return;
				}
			}
			
			BaseInstance<StepManager>.Instance.SetNextStep("StepCreate");
		}		
	}
}
