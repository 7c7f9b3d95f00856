/*
 * Persists the game between sessions. Save copies values from many singleton managers into one
 * GameFile and stores it as JSON in PlayerPrefs under Static._saveName. Load reads it back,
 * rebuilding the board only when the saved play data marks a game in progress, and otherwise
 * starts a new game.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Object = System.Object;
using Array  = System.Array;

namespace Renvilia
{	
	public class GameSave : MonoBehaviour
	{

		/// <summary>
		/// JsonUtility matches fields by name, so renaming a field here makes older saves load it
		/// as its default value. For example, cleanCount feeds ItemCountManager.clearCount under
		/// its own name.
		/// </summary>
		[Serializable]
		public class GameFile
		{
			/// <summary>
			/// PlayManager's data is nested as its own JSON string, and Load parses it separately
			/// into PlayManager.Data.
			/// </summary>
			public string strPlayManager;
			public long[] blocks;
			public long maxBlockType;
			public List<RememberBlockData> remember;
			public bool firstStart;
			public int bestScore;
			public int currentScore;
			public int currentStage;
			public bool[] clearStage;
			public int returnCount;
			public int upgradeCount;
			public int cleanCount;
			public int breakCount;
			public int haveCarrot;
			public int haveGiftPoint;
			public int adsViewCount;
			public int clearStageNum;
			public bool buyAds;

			public bool tutorialCheck;

			public int lang;
			public bool reviewCheck;
			public bool shareCheck;
		}

		/// <summary>
		/// Builds a fresh GameFile on each call and overwrites the previous save entirely.
		/// </summary>
		public static void Save()
		{
			GameFile data = new GameFile();

			data.strPlayManager = JsonUtility.ToJson(PlayManager.Instance.data);
			data.blocks = BlockManager.Instance.GetBlockNumsArray();
			data.maxBlockType = BlockManager.Instance.MaxBlockType;
			data.remember = RememberBlocksManager.Instance.Remembers;
			data.bestScore = GameStartManager.Instance.bestScore;
			data.currentScore = GameStartManager.Instance.currentScore;
			data.currentStage = GameStartManager.Instance.currentSelectStage;
			data.clearStage = GameStartManager.Instance.clearStage;
			data.returnCount = ItemCountManager.Instance.returnCount;
			data.upgradeCount = ItemCountManager.Instance.upgradeCount;
			data.cleanCount = ItemCountManager.Instance.clearCount;
			data.breakCount  = ItemCountManager.Instance.breakCount;
			data.haveCarrot  = BunnyTown.Instance.haveCarrot;
			data.haveGiftPoint = BunnyTown.Instance.giftPoint;
			data.adsViewCount = UnityAds.Instance.dailyCurrentCount;
			data.clearStageNum = GameStartManager.Instance.clearStageNum;
			data.buyAds = FrontAdsManager.Instance.buyAds;


			data.tutorialCheck = GameStartManager.Instance.tutorialCheck;

			data.lang = AppManager.Instance.currentSet;
			data.reviewCheck = UiManager.Instance.boolReview;
			data.shareCheck = UiManager.Instance.boolShareCheck;

			string strData = JsonUtility.ToJson(data);
			PlayerPrefs.SetString(Static._saveName, strData);

			s_saveFlag = false;
		}

		public static bool s_saveFlag = false;

		public static void Load()
		{
			if(PlayerPrefs.HasKey(Static._saveName))
			{
				GameFile data = JsonUtility.FromJson<GameFile>(PlayerPrefs.GetString(Static._saveName));

				// The board is restored only from a save made mid-game. Progress, counts and settings
				// are restored from every save, and without a game in progress a new one starts.
				PlayManager.Data playData = JsonUtility.FromJson<PlayManager.Data>(data.strPlayManager);
				if(true == playData.m_isPlaying)
				{
					PlayManager.Instance.data = playData;
					// Managers are set up for the saved stage before any blocks are placed, and
					// ClearBlock(true) empties the board before SetPlayBlock fills it from the
					// saved values.
					StageManager.Instance.Init(playData.m_stageIndex);
					SlotManager.Instance.Init();
					BlockManager.Instance.Init();
					StepManager.Instance.Init();

					BlockManager.Instance.MaxBlockType = data.maxBlockType;
					BlockManager.Instance.ClearBlock(true);
					BlockManager.Instance.SetPlayBlock(data.blocks);

					RememberBlocksManager.Instance.Init();
					RememberBlocksManager.Instance.Remembers = data.remember;
				}

				GameStartManager.Instance.bestScore = data.bestScore;
				GameStartManager.Instance.currentScore = data.currentScore;
				GameStartManager.Instance.currentSelectStage = data.currentStage;
				GameStartManager.Instance.clearStage = data.clearStage;
				ItemCountManager.Instance.returnCount = data.returnCount;
				ItemCountManager.Instance.upgradeCount = data.upgradeCount;
				ItemCountManager.Instance.clearCount = data.cleanCount;
				ItemCountManager.Instance.breakCount = data.breakCount;
				BunnyTown.Instance.haveCarrot = data.haveCarrot;
				BunnyTown.Instance.giftPoint = data.haveGiftPoint;
				UnityAds.Instance.dailyCurrentCount = data.adsViewCount;
				GameStartManager.Instance.clearStageNum = data.clearStageNum;
				FrontAdsManager.Instance.buyAds = data.buyAds;

				GameStartManager.Instance.tutorialCheck = data.tutorialCheck;

				AppManager.Instance.currentSet = data.lang;
				UiManager.Instance.boolReview = data.reviewCheck;
				UiManager.Instance.boolShareCheck = data.shareCheck;


				// Text and ad state are refreshed only after every value is assigned, so they show
				// the loaded values.
				FrontAdsManager.Instance.CheckBuyAds();
				GameStartManager.Instance.UpdateString();

				ItemCountManager.Instance.UpdateString();
				BunnyTown.Instance.UpdateString();
				AppManager.Instance.CheckOn();

				// The new game starts last, after currentSelectStage is loaded, because
				// GameStart.Play reads its stage from there.
				if(false == playData.m_isPlaying)
				{
					GameStart.Instance.Play();
				}
			}
			else
			{
				// Without a stored save, Load only starts a new game.
				GameStart.Instance.Play();
			}
		}
	}
}
