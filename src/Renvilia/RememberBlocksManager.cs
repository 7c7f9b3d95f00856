/*
 * Undo history of board snapshots and their scores, newest first and capped at m_remember_size
 * entries. AddRemember stores the array reference it is given, GetRemember pops the newest entry,
 * and Init empties the history.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Renvilia
{
	[System.Serializable]
	public class RememberBlockData
	{
		public long[] m_blocks;
		public long m_score;
	}
	
	public class RememberBlocksManager : BaseManager<RememberBlocksManager>
	{
		protected int m_remember_size = 20;
		protected List<RememberBlockData> m_remember = new List<RememberBlockData>();
		public List<RememberBlockData> Remembers
		{
			get {
				return m_remember;
			}
			set {
				m_remember = value;
			}
		}

        public override void Init()
        {
			Clear();
        }

        #region Remember Method
		public void AddRemember(long[] blocks, long score)
		{
			RememberBlockData t_remember = new RememberBlockData();
			t_remember.m_blocks = blocks;
			t_remember.m_score = score;
			m_remember.Insert(0, t_remember);
			// Inserting at the front and then trimming drops the oldest entry. With the cap of 20,
			// the 21st snapshot makes RemoveRange(20, 1) discard the last one.
			if(m_remember_size < m_remember.Count)
			{
				m_remember.RemoveRange(m_remember_size, m_remember.Count - m_remember_size);
			}
		}
		
		public void Clear()
		{
			m_remember.Clear();
		}
		
		public bool hasRemember
		{
			get {
				return 0 < m_remember.Count;
			}
		}
		
		public RememberBlockData GetRemember()
		{
			// Returns null when the history is empty; ItemReturn checks hasRemember before calling
			// this.
			RememberBlockData outData = null;
			if(hasRemember)
			{
				outData = m_remember[0];
				m_remember.RemoveAt(0);
			}
			
			return outData;
		}
		#endregion
	}
}
