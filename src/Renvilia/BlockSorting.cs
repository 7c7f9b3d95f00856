/*
 * Rearranges the board by value: OnEnter orders the active blocks from highest Type down, clears
 * the board and places them column by column, then records that sorting was used.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Renvilia
{
	public class BlockSorting : BaseInstance<BlockSorting>
	{
		public static BlockSorting Instance
		{
			get
			{
				if(null == _instance)
				{
					_instance = FindObjectOfType(typeof(BlockSorting)) as BlockSorting;
				}
				
				return _instance;
			}
		}
		
		public override void OnEnter()
		{
			List<Block> activeBlock = BlockManager.Instance.ActiveBlock;
			
			int count = activeBlock.Count;
			for(int i=0; i<count; ++i)
			{
				for(int j=i+1; j<count; ++j)
				{
					if(activeBlock[i].Type < activeBlock[j].Type)
					{
						Block temp = activeBlock[j];
						activeBlock[j] = activeBlock[i];
						activeBlock[i] = temp;
					}
				}
			}
			
			int slot = StageManager.Instance.currStage.m_slotSize;
			BlockManager.Instance.ClearBlock(false);
			int index = 0;
			// Filling starts at x 0 from y slotSize-1 downward. With 5 blocks on a 4 by 4 board,
			// column 0 takes the four highest and point (1,3) takes the fifth.
			for(int x = 0; x < slot; ++x)
			{
				for(int y = slot - 1; y >= 0; --y)
				{
					activeBlock[index].PositionChange(PlayManager.Instance.ChangeToIndex(x, y));
					
					if(++index >= count)
						break;
				}
				
				if(index >= count)
					break;
			}

			GameStartManager.Instance.useSorting = true;
		}

		private static BlockSorting _instance;
	}
}
