/*
 * Drives the game's screens from one scene singleton: a timed splash sequence in Update, then
 * popups and panels that each turn a GameObject on or off and update shared state. showUiCheckNum
 * tells BackUtil what the Escape key does, and boolCanEnterCar goes true when many screens open
 * and false when they close. Many openers first call DestroyCar to remove the bonus car. Share,
 * review and ad rewards go through BonusGetComplete, an ItemCountManager grant and a BonusCarPopUp
 * refresh, and several steps save through GameSave.
 */
using UnityEngine;

public class UiManager : MonoBehaviour {

	private static UiManager _instance;

	//공유 관련
	public bool boolUpdateTimeCheck = true;
	public bool boolShareCheck;
	public GameObject objSharePop;
	public GameObject btnShare;
	public bool boolReview;
	public GameObject objReviewPop;

	public bool fisrtCheck;
	public bool adsCheck;


	public GameObject clearEffect;

	public GameObject bonusGetWant;
	public GameObject bonusGetComplete;
	public GameObject bonusGetFail;
	
	/// <summary>
	/// Back-key mode read by BackUtil: 1 opens the exit popup, 2 closes the full panels, 21 closes
	/// the stage start popup, and 3 or the 99 set by some popups does nothing.
	/// </summary>
	public int showUiCheckNum = 1;

	/// <summary>
	/// Found by a scene search on first access and cached; null while no UiManager exists in the
	/// scene.
	/// </summary>
	public static UiManager Instance
	{
		get
		{
			if( _instance == null )
			{    
				_instance = FindObjectOfType(typeof(UiManager)) as UiManager;
			}
			return _instance;
		}
	}



	/// <summary>
	/// Caps the frame rate at 24 and starts analytics tracking once when the object starts.
	/// </summary>
	void Start () 
	{
		Application.targetFrameRate = 24;



		SA.Analytics.Google.Manager.StartTracking();
	}


	
	/// <summary>
	/// BackUtil runs every frame, even during the splash. The splash blocks test checkTime with
	/// &gt;= and run in order, so a later block overrides an earlier one in the same frame: at
	/// checkTime 3 the first block turns the first logo on and the second turns it straight off
	/// again.
	/// </summary>
	void Update () 
	{
		BackUtil();

		if( boolUpdateTimeCheck )
		{
			checkTime += Time.deltaTime;

			//google Image
			if( checkTime >= 1f )
			{
				spriteGoogleLogo.gameObject.SetActive(true);
			}


			//studio Image
			if( checkTime >= 2.5f )
			{
				spriteGoogleLogo.gameObject.SetActive(false);
				spritePritaRioLogo.gameObject.SetActive(true);
			}


			//background Hide
			if( checkTime >= 4f )
			{
				spritePritaRioLogo.gameObject.SetActive(false);
				spriteWhiteBack.gameObject.SetActive(false);
			}


			// fisrtCheck keeps this start-up sequence to one run. The save is loaded before
			// SendItem, so SendItem's daily reset and grant apply on top of the loaded values
			// rather than being overwritten by them.
			if( checkTime >= 5f && !fisrtCheck)
			{
				fisrtCheck = true;
				Debug.Log("첫시작체크!");
				Renvilia.PlayManager.Instance.Init();

				//세이브 불러오기
				Renvilia.GameSave.Load();

				//로그인
				GoogleUtil.Instance.GoogleLogIn();

				//데일리 아이템
				UnityAds.Instance.SendItem();

				//튜토리얼
				OnHowTo();

				//메인
				OnBackGround();
			}


			//Main Image Hide
			if( checkTime >= 6f  )
			{
				spriteMainLogo.gameObject.SetActive(false);
			}


			//Ads Init
			if( checkTime >= 7f )
			{
				// adsCheck stops a second ad initialization; clearing boolUpdateTimeCheck then
				// ends the whole splash timeline, so checkTime stops growing and none of these
				// blocks run again.
				if( !adsCheck)
				{
				AdmobAds.Instance.AdsInit();
				adsCheck = true;
				}

				boolUpdateTimeCheck = false;
			}

		}


	
	}

	/// <summary>
	/// Shows the share button only while the share bonus is unclaimed.
	/// </summary>
	public void OnBtnShare()
	{
		if( !boolShareCheck)
		{
		btnShare.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Clearing the flag lets OnBtnShare show the button again.
	/// </summary>
	public void dummyShareCheckFalse()
	{
		boolShareCheck = false;
	}

	/// <summary>
	/// The claim flag is set and saved before the reward is granted. BonusGetComplete refreshes the
	/// popup before the grant, so the second UpdateString call at the end runs after itemCount and
	/// itemnum hold the new upgrade item.
	/// </summary>
	public void OffBtnShare()
	{
		boolShareCheck = true;
		Renvilia.GameSave.Save();
		btnShare.gameObject.SetActive(false);
		CloseSharePop();
		BonusGetComplete();
		ItemCountManager.Instance.GetBonusItemOneUp();
		BonusCarPopUp.Instance.UpdateString();
	}


	public void OpenSharePop()
	{
		objSharePop.gameObject.SetActive(true);
	}


	public void CloseSharePop()
	{
		objSharePop.gameObject.SetActive(false);
	}



	/// <summary>
	/// boolReview is set and saved when the popup opens, not when the player goes to the store
	/// page.
	/// </summary>
	public void OnReviewPop()
	{
		objReviewPop.gameObject.SetActive(true);
		BoolTrueEnterCar();
		boolReview = true;
		Renvilia.GameSave.Save();
	}

	public void OffReviewPop()
	{
		objReviewPop.gameObject.SetActive(false);
		BoolFalseEnterCar();
	}

	/// <summary>
	/// Opens the store page, closes the popup and grants one item at the odds of GetBonusItemOne.
	/// </summary>
	public void GotoReview()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.puzzlegame");
		OffReviewPop();
		BonusGetComplete();
		ItemCountManager.Instance.GetBonusItemOne();
		BonusCarPopUp.Instance.UpdateString();
	}


	public void OnFaceBook()
	{
		Application.OpenURL("https://studio-page.example/");
	}
	





	public void OnClearEffect()
	{
		clearEffect.gameObject.SetActive(true);
	}

	public void OffClearEffect()
	{
		clearEffect.gameObject.SetActive(false);
	}



	public void BonusCarWant()
	{
		bonusGetWant.gameObject.SetActive(true);
	}

	public void BonusGetComplete()
	{
		bonusGetComplete.gameObject.SetActive(true);
		BonusCarPopUp.Instance.UpdateString();
	}

	public void BonusGetFail()
	{
		bonusGetFail.gameObject.SetActive(true);
	}


	public void OffBonusCarPop()
	{
		bonusGetWant.gameObject.SetActive(false);
		bonusGetComplete.gameObject.SetActive(false);
		bonusGetFail.gameObject.SetActive(false);
		Renvilia.GameSave.Save();
	}

	public void DestroyCar()
	{
		BonusCarManager.Instance.OffBonusCar();
	}



	public bool boolCanEnterCar;


	public void BoolTrueEnterCar()
	{
		boolCanEnterCar =true;
	}

	public void BoolFalseEnterCar()
	{
		boolCanEnterCar = false;
	}



	public GameObject getCarrotUI;
	public Animation aniGetCarrot;


	/// <summary>
	/// OffGetCarrot runs one second later through Invoke by name, so renaming it stops the popup
	/// from closing.
	/// </summary>
	public void OnGetCarrot()
	{
		BoolTrueEnterCar();
		getCarrotUI.gameObject.SetActive(true);
		aniGetCarrot.Play("GetCarrot");
		Invoke("OffGetCarrot", 1f);
	}

	public void OffGetCarrot()
	{
		BoolFalseEnterCar();
		getCarrotUI.gameObject.SetActive(false);
	}








	public GameObject canNotMovePop;
	public GameObject canNotMoveOkdirection;
	public GameObject canNotMoveOk;

	public GameObject uiSorting;

	public Animation aniCanNotMoveDirection;

	/// <summary>
	/// Setting showUiCheckNum to 99 matches no branch in BackUtil, so the back key does nothing
	/// while this popup is up. uiSorting is shown exactly when sorting is not in use.
	/// </summary>
	public void ONCanNotMovePop()
	{
		BoolTrueEnterCar();
		canNotMovePop.gameObject.SetActive(true);
		showUiCheckNum = 99;

		if( GameStartManager.Instance.useSorting )
		{
			uiSorting.gameObject.SetActive(false);
		}
		else if( !GameStartManager.Instance.useSorting )
		{
			uiSorting.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Puts the step machine back on user input before closing; UnityAds calls this after a
	/// finished rewarded video.
	/// </summary>
	public void OFFCanNotMovePop()
	{
		BoolFalseEnterCar();
		Renvilia.InstanceAvatar.Get<Renvilia.StepManager>().SetNextStep("StepUserInput");
		canNotMovePop.gameObject.SetActive(false);
		ShowUICheck1();
	}

	public void ONCanNotMoveOK()
	{
		BoolTrueEnterCar();
		DestroyCar();
		canNotMovePop.gameObject.SetActive(false);
		canNotMoveOk.gameObject.SetActive(true);
		canNotMoveOkdirection.gameObject.SetActive(true);
		aniCanNotMoveDirection.Play("end");
	}

	/// <summary>
	/// Restarts play and runs the ad check before the back-key mode returns to 1.
	/// </summary>
	public void OFFCanNotMoveOK()
	{
		BoolFalseEnterCar();
		canNotMoveOk.gameObject.SetActive(false);
		canNotMoveOkdirection.gameObject.SetActive(false);
		Renvilia.GameStart.Instance.Play();
		FrontAdsManager.Instance.CheckCallAds();
		ShowUICheck1();
	}




	public GameObject gameClearPop;
	public UISprite spriteBunny;

	/// <summary>
	/// Stage 0 to 9 maps to sprite bunny_0001 to bunny_0010, so stage 3 shows bunny_0004. Any other
	/// stage leaves the sprite as it was.
	/// </summary>
	public void OnGameClearPop()
	{
		BoolTrueEnterCar();
		DestroyCar();
		gameClearPop.gameObject.SetActive(true);
		showUiCheckNum = 99;
		switch( GameStartManager.Instance.currentSelectStage )
		{
		case 0:
			spriteBunny.spriteName = "bunny_0001";
			spriteBunny.MakePixelPerfect();
			spriteBunny.transform.localScale = 1.5f * Vector3.one;
			break;
		case 1:
			spriteBunny.spriteName = "bunny_0002";
			spriteBunny.MakePixelPerfect();
			spriteBunny.transform.localScale = 1.5f * Vector3.one;
			break;
		case 2:
			spriteBunny.spriteName = "bunny_0003";
			spriteBunny.MakePixelPerfect();
			spriteBunny.transform.localScale = 1.5f * Vector3.one;
			break;
		case 3:
			spriteBunny.spriteName = "bunny_0004";
			spriteBunny.MakePixelPerfect();
			spriteBunny.transform.localScale = 1.5f * Vector3.one;
			break;
		case 4:
			spriteBunny.spriteName = "bunny_0005";
			spriteBunny.MakePixelPerfect();
			spriteBunny.transform.localScale = 1.5f * Vector3.one;
			break;
		case 5:
			spriteBunny.spriteName = "bunny_0006";
			spriteBunny.MakePixelPerfect();
			spriteBunny.transform.localScale = 1.5f * Vector3.one;
			break;
		case 6:
			spriteBunny.spriteName = "bunny_0007";
			spriteBunny.MakePixelPerfect();
			spriteBunny.transform.localScale = 1.5f * Vector3.one;
			break;
		case 7:
			spriteBunny.spriteName = "bunny_0008";
			spriteBunny.MakePixelPerfect();
			spriteBunny.transform.localScale = 1.5f * Vector3.one;
			break;
		case 8:
			spriteBunny.spriteName = "bunny_0009";
			spriteBunny.MakePixelPerfect();
			spriteBunny.transform.localScale = 1.5f * Vector3.one;
			break;
		case 9:
			spriteBunny.spriteName = "bunny_0010";
			spriteBunny.MakePixelPerfect();
			spriteBunny.transform.localScale = 1.5f * Vector3.one;
			break;

		}

	}

	public void GameClearContinue()
	{
		BoolFalseEnterCar();
		Renvilia.InstanceAvatar.Get<Renvilia.StepManager>().SetNextStep("StepUserInput");
		gameClearPop.gameObject.SetActive(false);
		ShowUICheck1();
	}

	/// <summary>
	/// After closing the popup this opens the stage list, so the back-key mode ends at 2 from
	/// OnStage, not the 1 set just before.
	/// </summary>
	public void GameClearSltBunny()
	{
		BoolFalseEnterCar();
		Renvilia.InstanceAvatar.Get<Renvilia.StepManager>().SetNextStep("StepUserInput");
		gameClearPop.gameObject.SetActive(false);
		ShowUICheck1();
		OnStage();
	}





	public GameObject loadingUI;
	public Animation loadingAni;



	/// <summary>
	/// The loading cover stays up for 3.5 seconds and OnTown runs at 1.5, so the town opens while
	/// it is covered. Both Invoke strings must match method names exactly.
	/// </summary>
	public void OnAniLoading()
	{

		loadingUI.gameObject.SetActive(true);
		Invoke("OnTown", 1.5f);
		Invoke("OffLoading", 3.5f);
	}

	/// <summary>
	/// The string OffTwon must match that method's name exactly, or the town is never closed.
	/// </summary>
	public void OffAniLoading()
	{

		loadingUI.gameObject.SetActive(true);
		Invoke("OffTwon", 1.5f);
		Invoke("OffLoading", 3.5f);
	}



	public void OffLoading()
	{
		loadingUI.gameObject.SetActive(false);
	}



	public int rememberSelectSTage;


	public GameObject uiStageStartPop;



	/// <summary>
	/// Holds the chosen stage until OffStageStartBunny commits it.
	/// </summary>
	public void SetSelectStage(int num)
	{
		rememberSelectSTage = num;
	}


	public void OnStageStartPop()
	{
		uiStageStartPop.gameObject.SetActive(true);
		ShowUICheck21();
	}

	public void OffStageStartPop()
	{
		uiStageStartPop.gameObject.SetActive(false);
		ShowUICheck2();
	}

	/// <summary>
	/// currentSelectStage is set first, so OnBackGround at the end picks the background for the new
	/// stage. OffStageStartPop and OffStage set the back-key mode to 2 and then 1, and ShowUICheck1
	/// keeps it at 1.
	/// </summary>
	public void OffStageStartBunny()
	{
		BoolFalseEnterCar();
		GameStartManager.Instance.currentSelectStage = rememberSelectSTage;
		Renvilia.GameStart.Instance.SetIndex();
		Renvilia.GameStart.Instance.Play();
		OffStageStartPop();
		OffStage();

		FrontAdsManager.Instance.CheckCallAds();
		ShowUICheck1();
		OnBackGround();
	}


	public GameObject restartPop;


	public void OnRestartPop()
	{
		restartPop.gameObject.SetActive(true);
	}

	public void OffRestartPop()
	{
		restartPop.gameObject.SetActive(false);
		
	}

	/// <summary>
	/// Closes the popup, restarts play and runs the same ad check as the other play paths.
	/// </summary>
	public void RestartStage()
	{
		OffRestartPop();
		Renvilia.GameStart.Instance.Play();
		FrontAdsManager.Instance.CheckCallAds();
	}




	public void OnShowBlockList()
	{
		BoolTrueEnterCar();
		DestroyCar();
		Renvilia.ShowMissionBlocks.Instance.Show();
		ShowUICheck2();
	}
	
	public void OffShowBlockList()
	{
		BoolFalseEnterCar();
		Renvilia.ShowMissionBlocks.Instance.Close();
		ShowUICheck1();
	}









	public GameObject uiStage;
	public GameObject[] uiStageStartBtn;
	public GameObject[] uiStageBunny;
	public GameObject[] uiStageBox;

	/// <summary>
	/// For each stage i, the start button shows when i &lt;= clearStageNum + 1, the bunny when i
	/// &lt;= clearStageNum, and the box otherwise. With clearStageNum 2 the buttons for 0–3 and the
	/// bunnies for 0–2 show, and boxes show from 3 up. The three arrays need at least
	/// clearStage.Length entries.
	/// </summary>
	public void OnStage()
	{
		BoolTrueEnterCar();
		DestroyCar();

		for( int i = 0; i < GameStartManager.Instance.clearStage.Length; i ++ )
		{

			bool canStart = i <= GameStartManager.Instance.clearStageNum+1;
			bool cleared = i <= GameStartManager.Instance.clearStageNum;

			uiStageStartBtn[i].gameObject.SetActive(canStart);
			uiStageBunny[i].gameObject.SetActive(cleared);
			uiStageBox[i].gameObject.SetActive(!cleared);

		}
		







		// Turns on buttons 0 through clearStageNum, capped at 9, so uiStageStartBtn needs ten
		// entries once clearStageNum reaches 9. A negative clearStageNum matches no branch.
		if( GameStartManager.Instance.clearStageNum == 0 )
		{
			for( int i = 0; i <= 0; i++)
			{
				uiStageStartBtn[i].gameObject.SetActive(true);
			}

		}
		else if( GameStartManager.Instance.clearStageNum == 1 )
		{
			for( int i = 0; i <= 1; i++)
			{
				uiStageStartBtn[i].gameObject.SetActive(true);
			}
		}
		else if( GameStartManager.Instance.clearStageNum == 2 )
		{
			for( int i = 0; i <= 2; i++)
			{
				uiStageStartBtn[i].gameObject.SetActive(true);
			}
		}
		else if( GameStartManager.Instance.clearStageNum == 3 )
		{
			for( int i = 0; i <= 3; i++)
			{
				uiStageStartBtn[i].gameObject.SetActive(true);
			}
		}	
		else if( GameStartManager.Instance.clearStageNum == 4 )
		{
			for( int i = 0; i <= 4; i++)
			{
				uiStageStartBtn[i].gameObject.SetActive(true);
			}
		}
		else if( GameStartManager.Instance.clearStageNum == 5 )
		{
			for( int i = 0; i <= 5; i++)
			{
				uiStageStartBtn[i].gameObject.SetActive(true);
			}
		}
		else if( GameStartManager.Instance.clearStageNum == 6 )
		{
			for( int i = 0; i <= 6; i++)
			{
				uiStageStartBtn[i].gameObject.SetActive(true);
			}
		}
		else if( GameStartManager.Instance.clearStageNum == 7 )
		{
			for( int i = 0; i <= 7; i++)
			{
				uiStageStartBtn[i].gameObject.SetActive(true);
			}
		}
		else if( GameStartManager.Instance.clearStageNum == 8 )
		{
			for( int i = 0; i <= 8; i++)
			{
				uiStageStartBtn[i].gameObject.SetActive(true);
			}
		}
		else if( GameStartManager.Instance.clearStageNum >= 9 )
		{
			for( int i = 0; i <= 9; i++)
			{
				uiStageStartBtn[i].gameObject.SetActive(true);
			}
		}
		

		// Stage 0's button is forced on, whatever clearStageNum holds.
		uiStageStartBtn[0].gameObject.SetActive(true);
		uiStage.gameObject.SetActive(true);
		ShowUICheck2();

	}
	
	public void OffStage()
	{
		BoolFalseEnterCar();
		uiStage.gameObject.SetActive(false);
		ShowUICheck1();
	}


	public GameObject uiShop;
	
	public void OnShop()
	{
		BoolTrueEnterCar();
		DestroyCar();
		uiShop.gameObject.SetActive(true);
		ShowUICheck2();
	}
	
	public void OffShop()
	{
		BoolFalseEnterCar();
		uiShop.gameObject.SetActive(false);
		ShowUICheck1();
	}


	public GameObject uiAchieve;
	
	/// <summary>
	/// Unlike the other panels, this leaves boolCanEnterCar and the back-key mode as they were.
	/// </summary>
	public void OnAchieve()
	{
		DestroyCar();
		uiAchieve.gameObject.SetActive(true);
	}
	
	public void OffAchieve()
	{
		uiAchieve.gameObject.SetActive(false);
	}





	public GameObject uiOption;
	
	public void OnOption()
	{
		BoolTrueEnterCar();
		DestroyCar();
		uiOption.gameObject.SetActive(true);
		ShowUICheck2();
	}
	
	public void OffOption()
	{
		BoolFalseEnterCar();
		uiOption.gameObject.SetActive(false);
		ShowUICheck1();
	}



	public GameObject uiTown;
	
	/// <summary>
	/// Refreshes the town's contents before the panel is shown.
	/// </summary>
	public void OnTown()
	{
		BoolTrueEnterCar();
		BunnyTown.Instance.OnBunny();
		BunnyTown.Instance.UpdateGiftPoint();
		DestroyCar();
		uiTown.gameObject.SetActive(true);
		ShowUICheck2();
	}
	
	public void OffTwon()
	{
		BoolFalseEnterCar();
		uiTown.gameObject.SetActive(false);
		ShowUICheck1();
	}





		/// <summary>
		/// These setters are the only way the methods here change showUiCheckNum besides the two
		/// popups that set 99.
		/// </summary>
		public void ShowUICheck1()
		{
			showUiCheckNum = 1;
		}
	
		public void ShowUICheck2()
		{
			showUiCheckNum = 2;
		}
	

		public void ShowUICheck21()
		{
			showUiCheckNum = 21;
		}

		public void ShowUICheck3()
		{
			showUiCheckNum = 3;
		}
	

	
	public GameObject gameExitPop;



	/// <summary>
	/// Opening the popup does not change the back-key mode, so another back press calls this again.
	/// </summary>
	public void OnExitPop()
	{
		Renvilia.GameSave.s_saveFlag = true;
		BoolTrueEnterCar();
		DestroyCar();
		gameExitPop.gameObject.SetActive(true);
	}

	public void OffExitPop()
	{
		BoolFalseEnterCar();
		DestroyCar();
		gameExitPop.gameObject.SetActive(false);
	}

	public void ExitGame()
	{
		Application.Quit();
	}





	/// <summary>
	/// Mode 2 calls every panel closer whether or not that panel is open; each one sets the mode
	/// back to 1. Mode 21 closes the start popup and sets mode 2, so a second press then closes the
	/// stage list.
	/// </summary>
	public void BackUtil()
	{
		if( Input.GetKeyDown(KeyCode.Escape))
		{
			if( showUiCheckNum == 1)
			{
				OnExitPop();
			}
			else if( showUiCheckNum == 2)
			{
				OffStage();
				OffShop();
				OffOption();
				OffTwon();
				OffShowBlockList();
			}
			else if( showUiCheckNum == 21)
			{
				OffStageStartPop();
			}
			else if( showUiCheckNum == 3)
			{
			}

		}
	}


	public GameObject uiHowto;





	public GameObject spriteGoogleLogo;
	public GameObject spritePritaRioLogo;
	public GameObject spriteWhiteBack;
	public GameObject spriteMainLogo;



	/// <summary>
	/// Seconds of unscaled-by-step frame time summed by Update while the splash timeline runs.
	/// </summary>
	public float checkTime;



	public GameObject back03;
	public GameObject back04;
	public GameObject back05;
	public GameObject back06;
	public GameObject back07;
	public GameObject back08;
	public GameObject back09;
	public GameObject back10;



	public void BackAllOff()
	{
		back03.gameObject.SetActive(false);
		back04.gameObject.SetActive(false);
		back05.gameObject.SetActive(false);
		back06.gameObject.SetActive(false);
		back07.gameObject.SetActive(false);
		back08.gameObject.SetActive(false);
		back09.gameObject.SetActive(false);
		back10.gameObject.SetActive(false);
	}


	/// <summary>
	/// Every background is hidden first. Stages 0 and 1 show none, and stage n from 2 to 9 shows
	/// back number n + 1, so stage 4 shows back05.
	/// </summary>
	public void OnBackGround()
	{
		BackAllOff();

		switch( GameStartManager.Instance.currentSelectStage)
		{
		case 0:
			break;
		case 1:
			break;
		case 2:
			back03.gameObject.SetActive(true);
			break;
		case 3:
			back04.gameObject.SetActive(true);
			break;
		case 4:
			back05.gameObject.SetActive(true);
			break;
		case 5:
			back06.gameObject.SetActive(true);
			break;
		case 6:
			back07.gameObject.SetActive(true);
			break;
		case 7:
			back08.gameObject.SetActive(true);
			break;
		case 8:
			back09.gameObject.SetActive(true);
			break;
		case 9:
			back10.gameObject.SetActive(true);
			break;
		}

	}



	/// <summary>
	/// The tutorial shows until OffHowTo sets tutorialCheck.
	/// </summary>
	public void OnHowTo()
	{
		if( !GameStartManager.Instance.tutorialCheck )
		{
		uiHowto.gameObject.SetActive(true);
		}
	}

	public void OffHowTo()
	{
		uiHowto.gameObject.SetActive(false);
		GameStartManager.Instance.tutorialCheck = true;
	}
}
