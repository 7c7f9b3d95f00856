/*
 * Central game state and board-coordinate helper. Data holds the stage index, mission state, score
 * and play flags, and the data property can swap the whole block. Init and GameStart set up the
 * stage first, then undo history, blocks and slots, because BlockManager and SlotManager read
 * currStage.m_slotSize. GameStart also loads the saved stage index and starts the step and start
 * managers. ChangeToPoint and ChangeToIndex convert between flat cell indexes and x, y.
 */
using UnityEngine;

namespace Renvilia
{
    public class PlayManager : BaseInstance<PlayManager>
	{
        [System.Serializable]
		public class Data
		{
            public int m_stageIndex = 1; // 시작 스테이지는 1
			public eMissionState m_missionState;
			public long m_score;
			public bool m_isPlaying;
			public bool m_conditionChecked;
		}
		
		protected Data m_data = new Data();
		public Data data
		{
			get {
				return m_data;
			}
			set {
				m_data = value;
			}
		}
		            
		public eMissionState MissionState
        {
            get {
				return m_data.m_missionState;
			}
			set {
				m_data.m_missionState = value;
			}
        }

        public long Score
        {
            get {
				return m_data.m_score;
			}
			set {
				m_data.m_score = value;
				Debug.Log ("Score : " + value);
			}
		}

        public bool IsPlaying
        {
            get {
				return m_data.m_isPlaying;
			}
			set {
				m_data.m_isPlaying = value;
			}
        }

        public bool ConditionChecked
        {
            get {
				return m_data.m_conditionChecked;
			}
			set {
				m_data.m_conditionChecked = value;
			}
			
		}
		
		#region MonoBehaviour
		void Start ()
		{			
		}
		#endregion
		
		public override void Init()
		{
			MissionState = eMissionState.PROGRESS;
			ConditionChecked = false;
			// Init always loads stage 0, while GameStart loads m_data.m_stageIndex.
			BaseInstance<StageManager>.Instance.Init(0);
			BaseInstance<RememberBlocksManager>.Instance.Init();
			BaseInstance<BlockManager>.Instance.Init();
			BaseInstance<SlotManager>.Instance.Init();
		}
		
		public void GameStart()
		{
			IsPlaying = true;
			MissionState = eMissionState.PROGRESS;
			ConditionChecked = false;
			BaseInstance<StageManager>.Instance.Init(m_data.m_stageIndex);
			BaseInstance<RememberBlocksManager>.Instance.Init();
			BaseInstance<BlockManager>.Instance.Init();
			BaseInstance<SlotManager>.Instance.Init();
			
			BaseInstance<StepManager>.Instance.Init();
			
            GameStartManager.Instance.Init();
		}
		
		public void RemoveGame()
		{
			IsPlaying = false;
			BaseInstance<BlockManager>.Instance.AllBlockClear();
			BaseInstance<SlotManager>.Instance.AllClear();			
			// Blocks and their reserve are destroyed and all slots hidden; the stage object is not
			// touched here.
			Score = 0;
		}

        public Point ChangeToPoint(int index)
		{
			int squareSize = BaseInstance<StageManager>.Instance.currStage.m_slotSize;
			Point point;
			point = new Point();
			// Row-major conversion: with size 5, index 13 gives y 2 and x 3, and ChangeToIndex(3,
			// 2) returns 13.
			point.y = index / squareSize;
			point.x = index - point.y * squareSize;
			
			return point;
		}

        public int ChangeToIndex(int x, int y)
		{
            int squareSize = BaseInstance<StageManager>.Instance.currStage.m_slotSize;
			int index = y * squareSize + x;
			
			return index;
		}
	}	
}
