/*
 * Holds the board state: two square grids of Block references indexed [y, x], one for current
 * cells and one for next cells, plus a pool of blocks split into active and reserved lists.
 * CreateBlock reuses a reserved block or instantiates the prefab chosen by SetUseBlockName, and
 * RemoveBlock clears the block's cells and returns it to the reserve. Grid size comes from the
 * current stage's m_slotSize, so StageManager must be set up before Init runs. GetBlockNumsArray
 * and SetPlayBlock share one row-major long[] layout for snapshots.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Renvilia
{
	public class BlockManager : BaseInstance<BlockManager>
	{			
		/// <summary>
		/// Highest block type reached. The setter only raises it: at 64, setting 32 keeps 64 and
		/// setting 128 stores 128. Only Init resets it to 0.
		/// </summary>
		protected long m_maxBlockType;
		public long MaxBlockType
		{
			get {
				return m_maxBlockType;
			}
			
			set {
				if(value > m_maxBlockType)
				{
					m_maxBlockType = value;
				}
			}
		}
		
		protected Block[,] m_currBlocks;
		public Block[,] CurrBlocks
		{
			get {
				return m_currBlocks;
			}
		}
		
		protected Block[,] m_nextBlocks;
		public Block[,] NextBlocks
		{
			get {
				return m_nextBlocks;
			}
		}
		
		/// <summary>
		/// Blocks in play. RemoveBlock moves them to m_reservedBlocks for reuse instead of
		/// destroying them.
		/// </summary>
		protected List<Block> m_activeBlocks = new List<Block>();
		public List<Block> ActiveBlock
		{
			get {
				return m_activeBlocks;
			}
		}
		
		protected List<Block> m_reservedBlocks = new List<Block>();
		
		protected GameObject m_prefBlock = null;
		public GameObject PrefBlock
		{
			get {
				return m_prefBlock;
			}
		}
		
		public GameObject[] m_prefBlocks;
		public Transform m_blockParent;
		
		#region Public method
		public override void Init()
		{
			m_maxBlockType = 0;
			
			// Reallocating both grids drops the references to the previous stage's blocks but does
			// not deactivate or pool those blocks.
			int squareSize = BaseInstance<StageManager>.Instance.currStage.m_slotSize;
			m_currBlocks = new Block[squareSize, squareSize];
			
			m_nextBlocks = new Block[squareSize, squareSize];
		}
		
		public void SetUseBlockName(string blockName)
		{
			// Matching ignores case. With no match m_prefBlock stays null, and CreateBlock
			// instantiates m_prefBlock whenever the reserve is empty.
			string outName = blockName.ToLower();
			m_prefBlock = null;
			for (int i = 0; i < m_prefBlocks.Length; i++)
			{
				if (m_prefBlocks[i].name.ToLower() == outName)
				{
					m_prefBlock = m_prefBlocks[i];
					break;
				}
			}
		}
		
		
		public void AllBlockClear()
		{
			// The grids are nulled first. Each active block then goes to the reserve, and every
			// reserved block, including the ones just moved, is destroyed. ToArray takes a
			// snapshot because RemoveBlock changes m_activeBlocks during the loop.
			ClearBlock(false);
			foreach (Block item in m_activeBlocks.ToArray())
			{
				RemoveBlock(item);
			}
			foreach (Block item in m_reservedBlocks.ToArray() )
			{
				GameObject.Destroy(item.gameObject);
			}
			m_activeBlocks.Clear();
			m_reservedBlocks.Clear();
		}
		#endregion
				
		public Block GetBlock(int index)
		{
			Point point = InstanceAvatar.Get<PlayManager>().ChangeToPoint(index);
			return GetBlock(point.x, point.y);
		}
		
		public Block GetBlock(int x, int y)
		{
			// The grids are row-major and the first subscript is the row y, so GetBlock(3, 1)
			// reads m_currBlocks[1, 3].
			return m_currBlocks[y, x];
		}
		
		public Block GetNextBlock(int x, int y)
		{
			return m_nextBlocks[y, x];
		}
		
		public List<int> GetEmptyPositions()
		{
            int squareSize = BaseInstance<StageManager>.Instance.currStage.m_slotSize;
			List<int> returnList = new List<int>();
			
			for(int y = 0 ; y < squareSize ; y ++)
			{
				for(int x = 0 ; x < squareSize ; x ++)
				{
					Block block = m_currBlocks[y, x];
					
					if(block == null)
					{
						// Flat index is y * size + x. On a 4x4 board the cell x 1, y 2 gives 9,
						// which PlayManager.ChangeToPoint turns back into (1, 2).
						returnList.Add(y * squareSize + x);
					}
				}
			}
			
			return returnList;
		}
		
		public long[,] GetBlockNums()
		{
			int squareSize = BaseInstance<StageManager>.Instance.currStage.m_slotSize;
			long[,] nums = new long[squareSize, squareSize];
			for(int y = 0 ; y < squareSize ; y ++)
			{
				for(int x = 0 ; x < squareSize ; x ++)
				{
					// An empty cell reads as 0, so 0 never stands for a block type here.
					nums[y, x] = (m_currBlocks[y, x] != null) ? m_currBlocks[y, x].Type : 0;
				}
			}
			
			return nums;
		}
		
		public long[] GetBlockNumsArray()
		{
			int squareSize = BaseInstance<StageManager>.Instance.currStage.m_slotSize;
			long[] nums = new long[squareSize * squareSize];
			for(int y = 0 ; y < squareSize ; y ++)
			{
				for(int x = 0 ; x < squareSize ; x ++)
				{
					// Uses the same row-major flattening as GetEmptyPositions; SetPlayBlock reads
					// arrays in this layout.
					int index = y * squareSize + x;
					nums[index] = (m_currBlocks[y, x] != null) ? m_currBlocks[y, x].Type : 0;
				}
			}
			
			return nums;
		}
		
		public Block CreateBlock(int x, int y)
		{
			Block newBlock = null;
			// Reuse takes the oldest reserved block, reactivates it and calls its Init. A new
			// instance is parented under m_blockParent instead. In both cases the caller must set
			// Index, Type and the grid cell.
			if (0 < m_reservedBlocks.Count)
			{
				newBlock = m_reservedBlocks[0];
				m_reservedBlocks.RemoveAt(0);
				newBlock.gameObject.SetActive(true);
				newBlock.Init();
			}
			else
			{
				newBlock = Instantiate(m_prefBlock).GetComponent<Block>();
				Renvilia.Help.SetParent(newBlock.transform, m_blockParent, Renvilia.Help.eSetAttachType.INIT);
			}
			
			if (newBlock != null)
			{
				m_activeBlocks.Add(newBlock);
			}
			
			return newBlock;
		}
		
		public void SetBlock(int index, Block block)
		{
			Point point = InstanceAvatar.Get<PlayManager>().ChangeToPoint(index);
			SetBlock(point.x, point.y, block);
		}
		
		public void SetNextBlock(int index, Block block)
		{
            Point point = InstanceAvatar.Get<PlayManager>().ChangeToPoint(index);
			SetNextBlock(point.x, point.y, block);
		}
		
		public void ClearBlock(bool remove = false)
		{
			foreach (Block item in m_activeBlocks.ToArray())
			{
				// The point is read from the block's Index before any removal. Both grids are
				// cleared at that cell even when remove is false, and in that case the block stays
				// active and stays in m_activeBlocks.
				Point point = BaseInstance<PlayManager>.Instance.ChangeToPoint(item.Index);
				if(remove)
				{
					RemoveBlock(item);
				}
				m_currBlocks[point.y, point.x] = null;
				m_nextBlocks[point.y, point.x] = null;
			}
		}
		
		public void ClearNextBlock()
		{
			int squareSize = BaseInstance<StageManager>.Instance.currStage.m_slotSize;
			for(int y = 0 ; y < squareSize ; y ++)
			{
				for(int x = 0 ; x < squareSize ; x ++)
				{
					m_nextBlocks[y, x] = null;
				}
			}
		}
		
		public void SetBlock(int x, int y, Block block)
		{
            m_currBlocks[y, x] = block;
		}
		
		public void SetNextBlock(int x, int y, Block block)
		{
            m_nextBlocks[y, x] = block;
		}
		
		public void RemoveBlock(Block block)
		{
			Point point = InstanceAvatar.Get<PlayManager>().ChangeToPoint(block.Index);
			// Only cells that still hold this block are cleared, so a cell already reassigned to
			// another block keeps that block.
			if (m_currBlocks[point.y, point.x] == block)
			{
				m_currBlocks[point.y, point.x] = null;
			}
			if (m_nextBlocks[point.y, point.x] == block)
			{
				m_nextBlocks[point.y, point.x] = null;
			}
			block.gameObject.SetActive(false);
			m_activeBlocks.Remove(block);
			m_reservedBlocks.Add(block);
		}
		
		public void SetPlayBlock(long[] blocks)
		{
			BlockManager blockManager = BaseInstance<BlockManager>.Instance;
			int squareSize = BaseInstance<StageManager>.Instance.currStage.m_slotSize;
			for(int y = 0 ; y < squareSize ; y ++)
			{
				for(int x = 0 ; x < squareSize ; x ++)
				{
					// blocks is a row-major snapshot such as GetBlockNumsArray returns. Each
					// nonzero entry becomes a block whose Index and TargetIndex are both its cell
					// index, placed at that slot's position. Cells holding 0 are left untouched,
					// so the caller clears the grid first, as ItemReturn does with
					// ClearBlock(true).
					if(blocks[y * squareSize + x] != 0)
					{
						Block block = blockManager.CreateBlock(y, x);
						int index = BaseInstance<PlayManager>.Instance.ChangeToIndex(x, y);
						block.Index = index;
						block.TargetIndex = index;
						block.Type = blocks[y * squareSize + x];
						blockManager.SetBlock(x, y, block);
						
						block.transform.position = BaseInstance<SlotManager>.Instance.GetPosition(index);
					}
				}
			}
		}
	}
}
