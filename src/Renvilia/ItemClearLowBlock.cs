/*
 * Item that acts at once in OnActive, without a selection, and clears every block of type 2 or 4.
 * One scan counts all blocks and the matching ones. An undo snapshot is stored only when something
 * will go. The matching blocks are then pooled and one item is spent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Random = UnityEngine.Random;

namespace Renvilia
{
	public class ItemClearLowBlock : Item
	{
		public ItemClearLowBlock()
		{
		}
		
		public void UseItem()
		{
			if(ItemCountManager.Instance.clearCount == 0)
			{
				UiManager.Instance.OnShop();
				return;
			}
			
			if(ItemCountManager.Instance.clearCount >= 1)
			{
				OnActive();
			}
		}
	
		public override void OnActive ()
		{
            List<Block> removedBlocks = new List<Block>();
			Block[,] blocks = BaseInstance<BlockManager>.Instance.CurrBlocks;
            int squareSize = BaseInstance<StageManager>.Instance.currStage.m_slotSize;
			int totalBlockCount = 0;
			int removeCount = 0;
			Block block = null;
						
			for(int y = 0 ; y < squareSize ; y ++)
			{
				for(int x = 0 ; x < squareSize ; x ++)
				{
					block = blocks[y, x];
					if(block == null)
						continue;
					
					++totalBlockCount;
					
					// For example, on a board holding 2, 4 and 8, two blocks go and the 8 stays.
					if(block.Type == 2 || block.Type == 4)
					{
						++removeCount;
						
						removedBlocks.Add(block);
					}
				}
			}
			
			if(removeCount != 0)
			{
				BaseInstance<RememberBlocksManager>.Instance.AddRemember(BaseInstance<BlockManager>.Instance.GetBlockNumsArray(),
				                                                         BaseInstance<PlayManager>.Instance.Score);
			}
			
			// The effect plays at world origin, and the item is spent even when no block matched.
			BaseInstance<EffectManager>.Instance.CreateEffect("fx_clear", BaseInstance<BlockManager>.Instance.transform, Vector3.zero);
			foreach(Block r_block in removedBlocks)
			{
				BaseInstance<BlockManager>.Instance.RemoveBlock(r_block);
			}
			removedBlocks.Clear();
			
			// 아이템 제거로 인해 블록이 하나도 없는 경우 create로 넘어간다
			if(removeCount == totalBlockCount)
			{
                BaseInstance<StepManager>.Instance.SetNextStep("StepCreate");
			}
            
			ItemCountManager.Instance.ClearItemUse();
		}
	}
}
