/*
 * Decides whether the player has any move left. On a full board it simulates a slide in each of
 * the four directions without moving anything, marking merge pairs through State and recording
 * destinations with SetNextBlock. Each pass counts the blocks whose slot would change. State and
 * the next layout are reset between passes, and any non-zero total means a move exists.
 */
using Renvilia;

namespace Renvilia
{
	public class BlockScroll : BaseInstance<BlockScroll>
	{
		/// <summary>
		/// With fewer active blocks than slots, for example 15 on a 4 by 4 board, a slide always
		/// exists, so the scan is skipped. The State resets matter because each pass skips blocks
		/// that are not NONE, so marks from one pass would otherwise hide blocks from the next.
		/// </summary>
		public bool IsEnableMove()
		{
			int slotSize = StageManager.Instance.currStage.m_slotSize;
			int max = slotSize * slotSize;
			if(max > BlockManager.Instance.ActiveBlock.Count)
				return true;

			int changeCount = 0;
			changeCount += Left();
			foreach(Block block in BlockManager.Instance.ActiveBlock)
			{
				block.State = eBlockState.NONE;
			}
			InstanceAvatar.Get<BlockManager>().ClearNextBlock();

			changeCount += Up();
			foreach(Block block in BlockManager.Instance.ActiveBlock)
			{
				block.State = eBlockState.NONE;
			}
			InstanceAvatar.Get<BlockManager>().ClearNextBlock();

			changeCount += Right();
			foreach(Block block in BlockManager.Instance.ActiveBlock)
			{
				block.State = eBlockState.NONE;
			}
			InstanceAvatar.Get<BlockManager>().ClearNextBlock();

			changeCount += Down();
			foreach(Block block in BlockManager.Instance.ActiveBlock)
			{
				block.State = eBlockState.NONE;
			}
			InstanceAvatar.Get<BlockManager>().ClearNextBlock();

			return 0 == changeCount ? false : true;
		}

		/// <summary>
		/// Scans each row j from column 0 upward, so blocks nearer the left edge get their
		/// destinations first and later blocks find them through GetNextBlock.
		/// </summary>
		protected int Left()
		{
			int changeCount = 0;
			BlockManager blockMgr = InstanceAvatar.Get<BlockManager>();
			StageManager stageMgr = InstanceAvatar.Get<StageManager>();
			PlayManager playMgr = InstanceAvatar.Get<PlayManager>();
			int slotSize = StageManager.Instance.currStage.m_slotSize;
			for(int j=0; j<slotSize; ++j)
			{
				for(int i=0; i<slotSize; ++i)
				{
					Block currBlock = blockMgr.GetBlock(i, j);
					if(null == currBlock || eBlockState.NONE != currBlock.State)
						continue;

					// removeIndex walks left past empty slots, so a lone block at column 2 runs
					// off to -1, is clamped to 0 and counts one change. On reaching a block it
					// stops one slot short, unless that block is NONE, of the same Type and below
					// m_maxType; then the found block becomes NEXT and this one REMOVE at the
					// found slot.
					int removeIndex = i - 1;

					if(0 <= removeIndex)
					{
						for(; removeIndex>=0; --removeIndex)
						{								
							Block nextBlock = blockMgr.GetNextBlock(removeIndex, j);

							if(null == nextBlock)
							{
								continue;
							}
							// A block already marked NEXT takes no second merge in the same move,
							// so a row of 2, 2, 2 gives a merged pair followed by a 2 instead of
							// chaining.
							if(eBlockState.NONE != nextBlock.State)
							{
								++removeIndex;
								break;
							}
							if(currBlock.Type != nextBlock.Type)
							{
								++removeIndex;
								break;
							}
							if(currBlock.Type >= stageMgr.currStage.m_maxType)
							{
								++removeIndex;
								break;
							}

							nextBlock.State = eBlockState.NEXT;
							currBlock.State = eBlockState.REMOVE;
							break;
						}
					}

					if(0 > removeIndex)
					{
						removeIndex = 0;
					}
					else if(removeIndex >= slotSize)
					{
						removeIndex = slotSize - 1;
					}

					int index = playMgr.ChangeToIndex(removeIndex, j);
					// Merges count as changes too, and a block marked REMOVE gets no destination.
					if(removeIndex != i)
					{
						++changeCount;
					}

					if(eBlockState.REMOVE != currBlock.State)
					{
						InstanceAvatar.Get<BlockManager>().SetNextBlock(index, currBlock);
					}
				}
			}

			return changeCount;
		}

		/// <summary>
		/// Same scan as Left along each column i toward higher j, visiting j from the top index
		/// down so blocks nearest that edge settle first.
		/// </summary>
		protected int Up()
		{
			int changeCount = 0;
			BlockManager blockMgr = InstanceAvatar.Get<BlockManager>();
			StageManager stageMgr = InstanceAvatar.Get<StageManager>();
			PlayManager playMgr = InstanceAvatar.Get<PlayManager>();
			int slotSize = StageManager.Instance.currStage.m_slotSize;
			for(int i=0; i<slotSize; ++i)
			{
				for(int j=slotSize-1; j>=0; --j)
				{
					Block currBlock = blockMgr.GetBlock(i, j);
					if(null == currBlock || eBlockState.NONE != currBlock.State)
						continue;
					
					int removeIndex = j + 1;
					if(slotSize > removeIndex)
					{
						for(; removeIndex<slotSize; ++removeIndex)
						{								
							Block nextBlock = blockMgr.GetNextBlock(i, removeIndex);
							
							if(null == nextBlock)
							{
								continue;
							}
							if(eBlockState.NONE != nextBlock.State)
							{
								--removeIndex;
								break;
							}
							if(currBlock.Type != nextBlock.Type)
							{
								--removeIndex;
								break;
							}
							if(currBlock.Type >= stageMgr.currStage.m_maxType)
							{
								--removeIndex;
								break;
							}
							
							nextBlock.State = eBlockState.NEXT;
							currBlock.State = eBlockState.REMOVE;
							break;
						}
					}
					
					if(0 > removeIndex)
					{
						removeIndex = 0;
					}
					else if(removeIndex >= slotSize)
					{
						removeIndex = slotSize - 1;
					}
					
					int index = playMgr.ChangeToIndex(i, removeIndex);
					if(removeIndex != j)
					{
						++changeCount;
					}
					
					if(eBlockState.REMOVE != currBlock.State)
					{
						InstanceAvatar.Get<BlockManager>().SetNextBlock(index, currBlock);
					}
				}
			}

			return changeCount;
		}
		
		/// <summary>
		/// Mirror of Left: scans each row from the highest column down and searches toward higher
		/// i.
		/// </summary>
		protected int Right()
		{
			int changeCount = 0;
			BlockManager blockMgr = InstanceAvatar.Get<BlockManager>();
			StageManager stageMgr = InstanceAvatar.Get<StageManager>();
			PlayManager playMgr = InstanceAvatar.Get<PlayManager>();
			int slotSize = StageManager.Instance.currStage.m_slotSize;
			for(int j=0; j<slotSize; ++j)
			{
				for(int i=slotSize-1; i>=0; --i)
				{
					Block currBlock = blockMgr.GetBlock(i, j);
					if(null == currBlock || eBlockState.NONE != currBlock.State)
						continue;
					
					int removeIndex = i + 1;
				
					if(slotSize > removeIndex)
					{
						for(; removeIndex<slotSize; ++removeIndex)
						{								
							Block nextBlock = blockMgr.GetNextBlock(removeIndex, j);
							
							if(null == nextBlock)
							{
								continue;
							}
							if(eBlockState.NONE != nextBlock.State)
							{
								--removeIndex;
								break;
							}
							if(currBlock.Type != nextBlock.Type)
							{
								--removeIndex;
								break;
							}
							if(currBlock.Type >= stageMgr.currStage.m_maxType)
							{
								--removeIndex;
								break;
							}
							
							nextBlock.State = eBlockState.NEXT;
							currBlock.State = eBlockState.REMOVE;
							break;
						}
					}

					if(0 > removeIndex)
					{
						removeIndex = 0;
					}
					else if(removeIndex >= slotSize)
					{
						removeIndex = slotSize - 1;
					}
					
					int index = playMgr.ChangeToIndex(removeIndex, j);
					if(removeIndex != i)
					{
						++changeCount;
					}
					
					if(eBlockState.REMOVE != currBlock.State)
					{
						InstanceAvatar.Get<BlockManager>().SetNextBlock(index, currBlock);
					}
				}
			}

			return changeCount;
		}
		
		/// <summary>
		/// Mirror of Up: scans each column from j 0 upward and searches toward lower j, clamping at
		/// 0.
		/// </summary>
		protected int Down()
		{
			int changeCount = 0;
			BlockManager blockMgr = InstanceAvatar.Get<BlockManager>();
			StageManager stageMgr = InstanceAvatar.Get<StageManager>();
			PlayManager playMgr = InstanceAvatar.Get<PlayManager>();
			int slotSize = StageManager.Instance.currStage.m_slotSize;
			for(int i=0; i<slotSize; ++i)
			{
				for(int j=0; j<slotSize; ++j)
				{
					Block currBlock = blockMgr.GetBlock(i, j);
					if(null == currBlock || eBlockState.NONE != currBlock.State)
						continue;

					int removeIndex = j - 1;
				
					if(slotSize > removeIndex)
					{
						for(; removeIndex>=0; --removeIndex)
						{								
							Block nextBlock = blockMgr.GetNextBlock(i, removeIndex);
							
							if(null == nextBlock)
							{
								continue;
							}
							if(eBlockState.NONE != nextBlock.State)
							{
								++removeIndex;
								break;
							}
							if(currBlock.Type != nextBlock.Type)
							{
								++removeIndex;
								break;
							}
							if(currBlock.Type >= stageMgr.currStage.m_maxType)
							{
								++removeIndex;
								break;
							}
							
							nextBlock.State = eBlockState.NEXT;
							currBlock.State = eBlockState.REMOVE;
							break;
						}
					}

					if(0 > removeIndex)
					{
						removeIndex = 0;
					}
					else if(removeIndex >= slotSize)
					{
						removeIndex = slotSize - 1;
					}
					
					int index = playMgr.ChangeToIndex(i, removeIndex);
					if(removeIndex != j)
					{
						++changeCount	;
					}
					
					if(eBlockState.REMOVE != currBlock.State)
					{
						InstanceAvatar.Get<BlockManager>().SetNextBlock(index, currBlock);
					}
				}
			}

			return changeCount;
		}
	}
}
