/*
 * Starts a new game on the stage chosen in GameStartManager, ending any game in progress first.
 * Instance finds the scene's GameStart and caches it.
 */
using UnityEngine;

namespace Renvilia
{
	public class GameStart : MonoBehaviour
	{
		/// <summary>
		/// Re-reads the selected stage on each call, so a choice made after Start still applies.
		/// </summary>
		public void Play()
		{
			SetIndex();

			if(true == PlayManager.Instance.IsPlaying)
			{
				PlayManager.Instance.RemoveGame();
			}

			PlayManager.Instance.data.m_stageIndex = m_stageIndex;
			PlayManager.Instance.GameStart();
			GameStartManager.Instance.useSorting = false;
		}

		void Start()
		{
			m_stageIndex = 0;
			m_stageIndex = GameStartManager.Instance.currentSelectStage;

		}

		public void SetIndex()
		{
			m_stageIndex = GameStartManager.Instance.currentSelectStage;
		}

		public int m_stageIndex = 0;
		private static GameStart _instance;

		public static GameStart Instance
		{
			get
			{
				if(null == _instance)
				{
					_instance = FindObjectOfType(typeof(GameStart)) as GameStart;
				}
				
				return _instance;
			}
		}
	}
}
