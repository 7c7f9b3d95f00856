/*
 * Keeps four item counts (return, upgrade, clear, break) in a scene singleton and mirrors them
 * onto four UI labels. Every method that changes a count ends by calling UpdateString, so the
 * labels stay in step with the fields, and Start does the same once for the starting values. Bonus
 * grants also record which item was given and how many in itemnum and itemCount.
 */
using UnityEngine;

public class ItemCountManager : MonoBehaviour {

	private static ItemCountManager _instance;

	public UILabel labelReturnCount;
	public UILabel labelUpgradeCount;
	public UILabel labelClearCount;
	public UILabel labelBreakCount;

	public int returnCount;
	public int upgradeCount;
	public int clearCount;
	public int breakCount;

	public UILabel labelMentUpgrade;

	/// <summary>
	/// These record the most recent bonus grant: itemnum 1 is return, 2 break, 3 clear, 4 upgrade,
	/// and itemCount is how many were added.
	/// </summary>
	public int itemCount;
	public int itemnum;

	/// <summary>
	/// Found by a scene search on first access and then cached; it stays null while no
	/// ItemCountManager exists in the scene.
	/// </summary>
	public static ItemCountManager Instance
	{
		get
		{
			if( _instance == null )
			{    
				_instance = FindObjectOfType(typeof(ItemCountManager)) as ItemCountManager;
			}
			return _instance;
		}
	}



	void Start () 
	{
		UpdateString();
	}
	
	

	void Update () 
	{
	
	}




	/// <summary>
	/// Each Use method decrements with no lower bound, so a caller that must keep a count at zero
	/// or above has to check it first.
	/// </summary>
	public void ReturnItemUse()
	{
		returnCount-- ;
		UpdateString();
	}

	public void UpgradeItemUse()
	{
		upgradeCount-- ;
		UpdateString();
	}

	public void ClearItemUse()
	{
		clearCount -- ;
		UpdateString();
	}

	public void BreakItemUse()
	{
		breakCount -- ;
		UpdateString();
	}




	/// <summary>
	/// Each PlusOne method adds 3 to its count, and each PlusTF method below adds 10.
	/// </summary>
	public void ReturnPlusOne()
	{
		returnCount += 3;
		UpdateString();
	}
	
	public void UpgradePlusOne()
	{
		upgradeCount += 3 ;
		UpdateString();
	}
	
	public void ClearPlusOne()
	{
		clearCount += 3 ;
		UpdateString();
	}
	
	public void BreakPlusOne()
	{
		breakCount += 3 ;
		UpdateString();
	}




	
	public void ReturnPlusTF()
	{
		returnCount += 10;
		UpdateString();
	}
	
	public void UpgradePlusTF()
	{
		upgradeCount += 10 ;
		UpdateString();
	}
	
	public void ClearPlusTF()
	{
		clearCount += 10 ;
		UpdateString();
	}
	
	public void BreakPlusTF()
	{
		breakCount += 10 ;
		UpdateString();
	}



	/// <summary>
	/// Adds 15 to all four counts, the same change DummyItemAdd makes.
	/// </summary>
	public void AllPlusFT()
	{
		breakCount += 15 ;
		upgradeCount += 15;
		clearCount += 15;
		returnCount += 15;
		UpdateString();
	}



	public void GetBonusItem()
	{
		// The integer Range excludes its upper bound, so rand runs 0 to 100: 0–50 gives return (51
		// of 101 values), 51–75 break (25), 76–90 clear (15), 91–100 upgrade (10).
		int rand = UnityEngine.Random.Range(0, 101);
		Debug.Log(rand);
		if( rand >= 0 && rand <= 50)
		{
			// Yields 1 or 2, because the upper bound 3 is excluded.
			int count = UnityEngine.Random.Range(1, 3);
			returnCount += count;
			itemCount = count;
			itemnum = 1;
		}
		else if( rand >= 51 && rand <= 75)
		{
			int count = UnityEngine.Random.Range(1, 3);
			breakCount += count;
			itemCount = count;
			itemnum = 2;
		}
		else if( rand >= 76 && rand <= 90)
		{
			int count = UnityEngine.Random.Range(1, 3);
			clearCount += count;
			itemCount = count;
			itemnum = 3;
		}
		else if( rand >= 91 )
		{
			int count = UnityEngine.Random.Range(1, 3);
			upgradeCount += count;
			itemCount = count;
			itemnum = 4;
		}
		UpdateString();
	}

	/// <summary>
	/// All four labels must be assigned, since every count change ends here.
	/// </summary>
	public void UpdateString()
	{
		labelReturnCount.text = returnCount.ToString();
		labelUpgradeCount.text = upgradeCount.ToString();
		labelClearCount.text = clearCount.ToString();
		labelBreakCount.text = breakCount.ToString();
	}



	/// <summary>
	/// Uses the same odds as GetBonusItem but always grants exactly one item.
	/// </summary>
	public void GetBonusItemOne()
	{
		int rand = UnityEngine.Random.Range(0, 101);
		Debug.Log(rand);
		if( rand >= 0 && rand <= 50)
		{
			int count = 1;
			returnCount += count;
			itemCount = count;
			itemnum = 1;
		}
		else if( rand >= 51 && rand <= 75)
		{
			int count = 1;
			breakCount += count;
			itemCount = count;
			itemnum = 2;
		}
		else if( rand >= 76 && rand <= 90)
		{
			int count = 1;
			clearCount += count;
			itemCount = count;
			itemnum = 3;
		}
		else if( rand >= 91 )
		{
			int count = 1;
			upgradeCount += count;
			itemCount = count;
			itemnum = 4;
		}
		UpdateString();
	}

	/// <summary>
	/// Grants one upgrade item with no roll and sets the same record fields a rolled upgrade would.
	/// </summary>
	public void GetBonusItemOneUp()
	{
		upgradeCount +=1;
		itemCount = 1;
		itemnum = 4;
		UpdateString();
	}

	public void DummyItemAdd()
	{
		breakCount += 15;
		upgradeCount += 15;
		clearCount += 15;
		returnCount += 15;
		UpdateString();
	}





}
