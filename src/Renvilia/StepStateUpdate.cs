/*
 * Applies a swipe to the board. On entry it reads ScrollHandler's direction, empties
 * BlockManager's next board and runs one of four sweeps. Each sweep slides every idle block toward
 * the swipe side. Blocks are read from the current board and written to the next board, so blocks
 * placed earlier in a sweep act as obstacles or merge partners for later ones. If anything moved,
 * the move step follows. Otherwise input resumes, or a cannot-move popup appears when BlockScroll
 * reports that no move is possible.
 */
using UnityEngine;

namespace Renvilia
{
	public class StepStateUpdate : Step
	{
		#region Singleton
		private static StepStateUpdate _instance = null;
		
		public static StepStateUpdate Instance
		{
			get	{
				// Found on first access with FindObjectOfType and cached. It stays null while no
				// StepStateUpdate exists in the scene.
				if(_instance == null)
				{
					//FindObjectOfType()를 이용하여 StepStateUpdate클래스를 조회함.
					_instance = FindObjectOfType(typeof(StepStateUpdate)) as StepStateUpdate;
				}
				return _instance;
			}
		}
		#endregion
		
		#region member variable
		/// <summary>
		/// Counts the blocks whose slot changed during the current sweep, including merging blocks.
		/// It is reset on every entry.
		/// </summary>
		protected int moveCount;
		#endregion
		#region callback function
		public override void OnEnter ()
		{
			base.OnEnter ();

			// The next board must start empty, so that GetNextBlock inside a sweep sees only
			// blocks placed during this swipe.
			InstanceAvatar.Get<BlockManager>().ClearNextBlock();

			moveCount = 0;
			switch(InstanceAvatar.Get<ScrollHandler>().DirResult)
			{
			case eDir.LEFT:
				Left();
				break;
			case eDir.UP:
				Up();
				break;
			case eDir.RIGHT:
				Right();
				break;
			case eDir.DOWN:
				Down();
				break;
			}

			// Zero means the swipe changed nothing; for example, every block already sat against
			// that edge with no equal neighbour.
			if(0 != moveCount)
			{
				BaseInstance<SoundManager>.Instance.PlaySound("scroll");
				InstanceAvatar.Get<StepManager>().SetNextStep("StepMove");
			}
			else
			{
				if(true == BaseInstance<BlockScroll>.Instance.IsEnableMove())
					InstanceAvatar.Get<StepManager>().SetNextStep("StepUserInput");
				else
					UiManager.Instance.ONCanNotMovePop();
			}
		}
		#endregion
		#region method
		protected void Left()
		{
			EventCountManager ecm = InstanceAvatar.Get<EventCountManager>();
			
			BlockManager bm = InstanceAvatar.Get<BlockManager>();
			StageManager sm = InstanceAvatar.Get<StageManager>();
			PlayManager pm = InstanceAvatar.Get<PlayManager>();
			
			int size = BaseInstance<StageManager>.Instance.currStage.m_slotSize;
			// Rows are scanned from x 0 upward, so each block's left-side blocks are already in
			// the next board when it is processed.
			for(int y=0; y<size; ++y)
			{
				for(int x=0; x<size; ++x)
				{
					Block block = bm.GetBlock(x,y);
					// A block not in the NONE state is skipped: it neither moves nor enters the
					// next board.
					if(null == block || eBlockState.NONE != block.State)
						continue;
					
					int newX = x-1;
					if(0 <= newX)
					{
						// Walks toward x 0. Empty cells are passed over, and the first occupied
						// cell ends the walk.
						for(; 0<=newX; --newX)
						{
							Block target = bm.GetNextBlock(newX,y);
							if(null == target)
								continue;
							
							// If the occupant is busy, of a different type, or this block is
							// already at the stage maximum, newX steps back one so the block rests
							// beside it.
							if(eBlockState.NONE != target.State)
							{
								++ newX;break;
							}
							else if(block.Type != target.Type)
							{
								++ newX;break;
							}
							else if(block.Type >= sm.currStage.m_maxType)
							{
								++ newX; break;
							}
							else
							{
								// Equal idle types below the maximum merge, and newX stays on the
								// partner's cell. Marking the partner NEXT makes any later block
								// stop beside it instead of merging again. This block becomes
								// REMOVE.
								target.State = eBlockState.NEXT;
								block.State = eBlockState.REMOVE;
								break;
							}
						}
					}
					// A walk that finds nothing ends with newX at -1, which clamps to column 0.
					// For example, a lone block at x 3 ends at x 0.
					if(0 > newX)
						newX = 0;
					else if(size <= newX)
						newX = size -1;
					
					int number = pm.ChangeToIndex(newX,y);
					
					if(newX != x)
					{
						moveCount ++;
						ecm.Add(block);
						block.Move(number);
					}

					// Depth is refreshed for moved and unmoved blocks alike, from the destination
					// index.
					block.UpdateSpriteDepth(number, eDir.LEFT);
					
					//나중에 추척한다면 꼬일수 있음 
					if(block.State != eBlockState.REMOVE)
					{
						// A removed block is not written to the next board, so its partner keeps
						// that slot. Every other block claims its destination there.
						InstanceAvatar.Get<BlockManager>().SetNextBlock(number, block);
					}
				}
			}
		}
		protected void Up()
		{
			EventCountManager ecm = InstanceAvatar.Get<EventCountManager>();
			
			BlockManager bm = InstanceAvatar.Get<BlockManager>();
			StageManager sm = InstanceAvatar.Get<StageManager>();
			PlayManager pm = InstanceAvatar.Get<PlayManager>();
			
			int size = BaseInstance<StageManager>.Instance.currStage.m_slotSize;
			for(int x=0; x<size; ++x)
			{
				// Up raises y, so each column is scanned from size - 1 down, placing upper blocks
				// first.
				for(int y=size-1; y>=0; --y)
				{
					Block block = bm.GetBlock(x,y);
					if(null == block || eBlockState.NONE != block.State)
						continue;
					
					int newY = y+1;
					if(size > newY)
					{
						for(; newY<size; ++newY)
						{
							Block target = bm.GetNextBlock(x,newY);
							if(null == target)
								continue;
							
							if(eBlockState.NONE != target.State)
							{
								// Stepping back down one leaves the block just below the obstacle.
								-- newY;break;
							}
							else if(block.Type != target.Type)
							{
								-- newY;break;
							}
							else if(block.Type >= sm.currStage.m_maxType)
							{
								-- newY; break;
							}
							else
							{
								target.State = eBlockState.NEXT;
								block.State = eBlockState.REMOVE;
								break;
							}
						}
					}
					// A walk past the top ends with newY at size, which clamps to size - 1.
					if(0 > newY)
						newY = 0;
					else if(size <= newY)
						newY = size-1;
					
					int number = pm.ChangeToIndex(x,newY);
					
					if(y != newY)
					{
						moveCount ++;
						ecm.Add(block);
						block.Move(number);
					}
					block.UpdateSpriteDepth(number, eDir.UP);
					//나중에 추척한다면 꼬일수 있음 
					if(block.State != eBlockState.REMOVE)
					{
						InstanceAvatar.Get<BlockManager>().SetNextBlock(number, block);
					}
				}
			}
		}
		protected void Right()
		{
			EventCountManager ecm = InstanceAvatar.Get<EventCountManager>();
			
			BlockManager bm = InstanceAvatar.Get<BlockManager>();
			StageManager sm = InstanceAvatar.Get<StageManager>();
			PlayManager pm = InstanceAvatar.Get<PlayManager>();
			
			int size = BaseInstance<StageManager>.Instance.currStage.m_slotSize;
			for(int y=0; y<size; ++y)
			{
				// Each row is scanned from size - 1 down, so blocks on the right are placed first.
				for(int x=size-1; x>=0; --x)
				{
					Block block = bm.GetBlock(x,y);
					if(null == block || eBlockState.NONE != block.State)
						continue;
					
					int newX = x+1;
					if(size > newX)
					{

						for(; newX<size; ++newX)
						{
							Block target = bm.GetNextBlock(newX,y);
							if(null == target)
								continue;
							
							if(eBlockState.NONE != target.State)
							{
								-- newX;break;
							}
							else if(block.Type != target.Type)
							{
								-- newX;break;
							}
							else if(block.Type >= sm.currStage.m_maxType)
							{
								-- newX; break;
							}
							else
							{
								target.State = eBlockState.NEXT;
								block.State = eBlockState.REMOVE;
								break;
							}
						}
					}
					// A walk past the right edge ends with newX at size, which clamps to size - 1;
					// a lone block at x 0 ends there.
					if(0 > newX)
						newX = 0;
					else if(size <= newX)
						newX = size-1;
					
					int number = pm.ChangeToIndex(newX,y);
					
					if(newX != x)
					{
						moveCount ++;
						ecm.Add(block);
						block.Move(number);
					}
					block.UpdateSpriteDepth(number, eDir.RIGHT);
					//나중에 추척한다면 꼬일수 있음 
					if(block.State != eBlockState.REMOVE)
					{
						InstanceAvatar.Get<BlockManager>().SetNextBlock(number, block);
					}
				}
			}
		}
		protected void Down()
		{
			EventCountManager ecm = InstanceAvatar.Get<EventCountManager>();
			
			BlockManager bm = InstanceAvatar.Get<BlockManager>();
			StageManager sm = InstanceAvatar.Get<StageManager>();
			PlayManager pm = InstanceAvatar.Get<PlayManager>();
			
			int size = BaseInstance<StageManager>.Instance.currStage.m_slotSize;
			for(int x=0; x<size; ++x)
			{
				// Down lowers y, so each column is scanned from y 0 upward, placing lower blocks
				// first.
				for(int y=0; y<size; ++y)
				{
					
					Block block = bm.GetBlock(x,y);
					if(null == block || eBlockState.NONE != block.State)
						continue;
					
					int newY = y-1;
					if(size > newY)
					{
						for(; 0<=newY; --newY)
						{
							Block target = bm.GetNextBlock(x,newY);
							if(null == target)
								continue;
							
							if(eBlockState.NONE != target.State)
							{
								++ newY;break;
							}
							else if(block.Type != target.Type)
							{
								++ newY;break;
							}
							else if(block.Type >= sm.currStage.m_maxType)
							{
								++ newY; break;
							}
							else
							{
								target.State = eBlockState.NEXT;
								block.State = eBlockState.REMOVE;
								break;
							}
						}
					}
					// A walk past the bottom ends with newY at -1, which clamps to 0. For example,
					// a lone block at y 2 ends at y 0.
					if(0 > newY)
						newY = 0;
					else if(size <= newY)
						newY = size -1;
					
					int number = pm.ChangeToIndex(x,newY);
					
					if(y != newY)
					{
						moveCount ++;
						ecm.Add(block);
						block.Move(number);
					}
					block.UpdateSpriteDepth(number, eDir.DOWN);
					//나중에 추척한다면 꼬일수 있음 
					if(block.State != eBlockState.REMOVE)
					{
						InstanceAvatar.Get<BlockManager>().SetNextBlock(number, block);
					}
				}
			}
		}
		#endregion
	} // class StepStateUpdate : Step
} // namespace Renvilia
