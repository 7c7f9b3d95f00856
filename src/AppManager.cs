/*
 * Switches the UI language and marks the chosen one. ChangeLanguage tells SlXmlMgr to change
 * language, has every SlLocalize under m_objChangeLanguage refresh, switches that panel off and
 * on, stores the index and calls CheckOn, which shows the check object matching currentSet.
 * Instance finds the AppManager in the scene on first use and caches it.
 */
using UnityEngine;
using Renvilia;

public class AppManager : MonoBehaviour {
	
	static AppManager _instance;
	
	public static AppManager Instance {
		get {
			if(_instance == null) {
				// The scene search runs only while the cached reference is null, so a destroyed
				// instance is searched for again on the next access.
				_instance = FindObjectOfType(typeof(AppManager)) as AppManager;
			}
			
			return _instance;
		}
	}
	public GameObject m_objChangeLanguage;
	
	public int currentSet;
	
	public GameObject korCheck;
	
	public GameObject engCheck;
	
	public GameObject jpnCheck;
	
	public GameObject twCheck;

	public GameObject cnCheck;
	
	public void ChangeLanguage(int index)
	{
		SlXmlMgr.Instance.ChangeLang(index);
		
		SlLocalize[] locals = m_objChangeLanguage.GetComponentsInChildren<SlLocalize>();
		foreach (SlLocalize item in locals)
		{
			item.OnLocalize();
		}
		
		// Switching the panel off and then on again makes its children run their disable and
		// enable handling once more after the text refresh.
		m_objChangeLanguage.SetActive(false);
		m_objChangeLanguage.SetActive(true);
		
		currentSet = index;
		
		CheckOn();
	}
		
	public void CheckOn(){
		korCheck.gameObject.SetActive (false);
		engCheck.gameObject.SetActive (false);
		jpnCheck.gameObject.SetActive (false);
		twCheck.gameObject.SetActive(false);
        cnCheck.gameObject.SetActive(false);
		
		// -1 shows korCheck, 0 engCheck, 1 jpnCheck, 2 twCheck and 3 cnCheck. All five are hidden
		// first, so any other value leaves none shown.
		if( currentSet == 0 ){
			engCheck.gameObject.SetActive (true);
                              
		}else if( currentSet == -1 ){
			korCheck.gameObject.SetActive (true);
		}else if( currentSet == 1 ){
			jpnCheck.gameObject.SetActive (true);
		}else if( currentSet == 2 ){
			twCheck.gameObject.SetActive (true);
		}else if( currentSet == 3 ){
			cnCheck.gameObject.SetActive (true);
		}
	}
}
