/*
 * Creates the current stage from prefabs. Awake indexes m_prefStages by name. Init(index) destroys
 * any current stage, instantiates the prefab named "Stage{index}" (Init(3) looks up "Stage3") and
 * calls its Init. Other managers read currStage for the board size.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Renvilia
{
	public class StageManager : BaseManager<StageManager>
	{
		protected Stage m_currStage;
		public Stage currStage
		{
			get {
				return m_currStage;
			}
		}

        public GameObject[] m_prefStages = new GameObject[0];
		Dictionary<string, GameObject> m_dicStages = new Dictionary<string, GameObject>();
		
		#region MonoBehaviour
		protected override void Awake ()
		{
			base.Awake();
			foreach (GameObject item in m_prefStages)
			{
				m_dicStages.Add(item.name, item);
			}
		}
		#endregion
		
		public void Init(int index)
		{
			DeleteStage();
			string objectName = string.Format("Stage{0}", index);
			// With no matching prefab the error is logged and currStage stays null, since
			// DeleteStage has already cleared it.
			if(!m_dicStages.ContainsKey(objectName))
			{
				Renvilia.RenviliaLog.LogE("Not exist stage " + objectName);
				return;
			}
			
			GameObject go = GameObject.Instantiate(m_dicStages[objectName]);
			
			m_currStage = go.GetComponent<Stage>();
			m_currStage.Init(); // 맨처음 히스토리
		}
		
		public void DeleteStage()
		{
			if (m_currStage != null)
			{
				GameObject.Destroy(m_currStage.gameObject);
				m_currStage = null;
			}
		}
	}
}
