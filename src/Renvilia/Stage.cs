using UnityEngine;

namespace Renvilia
{
	/// <summary>
	/// 스테이지 정보
	/// </summary>
	public class Stage : MonoBehaviour
	{
		[System.Serializable]
		public class MissionTarget
		{
			/// <summary>
			/// 현재 미션에 도달한 개수
			/// </summary>
			protected int m_currCount;
			/// <summary>
			/// 미션에 필요한 개수
			/// </summary>
			public int count = 1;
			/// <summary>
			/// 목표로 하는 블럭의 타입
			/// </summary>
			public long m_targetType;
			
			public int CurrCount
			{
				get	{ return m_currCount; }
				set { m_currCount = value; }
			}
		} // class MissionTarget
		/// <summary>
		/// 블럭 슬롯의 크기
		/// </summary>
		public int 						m_slotSize;
		/// <summary>
		/// 블럭 생성 개수
		/// </summary>
		public int 						m_createCount = 1;
		/// <summary>
		/// 블럭의 등급별 생성 확률
		/// </summary>
		public BlockCreateRate[]		m_blockCreateRates = new BlockCreateRate[0];
		/// <summary>
		/// 미션 목표
		/// </summary>
		public MissionTarget[]			m_missionTargets = new MissionTarget[0];
		public string					m_useBlockName;
		[HideInInspector]
		public long						m_maxType = 32;
		
		/// <summary>
		/// 블럭 생성 확률의 토탈 수치
		/// </summary>
		protected int m_totalBlockCreateRate;
		/// <summary>
		/// 블럭 생성 확률 토탈 수치 체크
		/// </summary>
		public int TotalBlockShowRate
		{
			get { return m_totalBlockCreateRate; }
		}
		
		/// <summary>
		/// Must run before CreateBlock and before m_maxType is read, since both totals are rebuilt
		/// here.
		/// </summary>
		public void Init ()
		{
			m_totalBlockCreateRate = 0;
			foreach(BlockCreateRate createRate in m_blockCreateRates)
			{
				m_totalBlockCreateRate += createRate.m_rate;
			}
			
			// The goal type is the largest mission target; with no targets it stays 0.
			m_maxType = 0;
			foreach(MissionTarget target in m_missionTargets)
			{
				if(target.m_targetType > m_maxType)
					m_maxType = target.m_targetType;
			}
			
			BlockManager.Instance.SetUseBlockName(m_useBlockName);
		}
		
		/// <summary>
		/// 블럭의 생성할 타입을 반환하는 함수
		/// </summary>
		/// <returns></returns>
		public int CreateBlock()
		{
			// Picks a weighted type: with rates 9 and 1, values 0–8 give the first type and 9
			// gives the second.
			int rnd = Random.Range(0, m_totalBlockCreateRate);
			
			for(int i=0; i<m_blockCreateRates.Length; ++i)
			{
				if(rnd < m_blockCreateRates[i].m_rate)
					return m_blockCreateRates[i].m_type;
				else
					rnd -= m_blockCreateRates[i].m_rate;
			}

			// Reached only when the rates are empty or total zero, so 2 is spawned.
			return 2;
		}
		/// <summary>
		/// 미션 카운트를 해주는 함수
		/// </summary>
		/// <param name="type"></param>
		public void MissionCount(long type)
		{
			// Every target with a matching type is counted, so duplicate targets all advance.
			foreach(MissionTarget target in m_missionTargets)
			{
				if(target.m_targetType == type)
					target.CurrCount ++;
			}
		}
		/// <summary>
		/// 미션을 달성했는지 확인하는 함수
		/// </summary>
		/// <returns></returns>
		public bool IsMissionAccomplish()
		{
			int achieveCount = 0;
			foreach(MissionTarget target in m_missionTargets)
			{
				if(target.count <= target.CurrCount)
					achieveCount ++;
			}
			// True when every target met its count; with no targets it is always true.
			return achieveCount >= m_missionTargets.Length;
		}
	}// class Stage : MonoBehaviour
} // namespace Renvilia
