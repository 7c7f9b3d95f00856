using UnityEngine;

/// <summary>
/// The chosen stage, the stages cleared, the tutorial flag and the score of the game in play.
/// </summary>
public class GameStartManager : MonoBehaviour {

	private static GameStartManager _instance;

	public static GameStartManager Instance
	{
		get
		{
			if( _instance == null )
			{    
				_instance = FindObjectOfType(typeof(GameStartManager)) as GameStartManager;
			}
			return _instance;
		}
	}

	public int currentSelectStage;
	public bool useSorting;

	// 스테이지 0 ~ 9 클리어 여부
	public bool[] clearStage = new bool[10];
	// 가장 높이 클리어한 스테이지, 클리어 전에는 -1
	public int clearStageNum = -1;

	public bool tutorialCheck;

	public int bestScore;
	public int currentScore;
	public long blockType;

	public UILabel labelBestScore;
	public UILabel labelCurrentScore;

	/// <summary>
	/// A stage starts: its score starts from 0.
	/// </summary>
	public void Init()
	{
		currentScore = 0;
		blockType = 0;
		UpdateString();
	}

	/// <summary>
	/// Called after a merge sets blockType. The current score follows the highest type reached, and
	/// the best score follows the current one.
	/// </summary>
	public void CheckIcreaseType()
	{
		if( blockType > currentScore )
		{
			currentScore = (int)blockType;
		}
		if( currentScore > bestScore )
		{
			bestScore = currentScore;
		}
		UpdateString();
	}

	public void UpdateString()
	{
		labelBestScore.text = bestScore.ToString();
		labelCurrentScore.text = currentScore.ToString();
	}
}
