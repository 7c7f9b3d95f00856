/*
 * Spawns visual effects by logical name. The name is mapped through the DATA field of the "Effect"
 * XML to a prefab name. The prefab indexed in Awake from m_prefEffects is then instantiated,
 * reparented under p and moved to world position w. An unknown name gives null, and callers such
 * as ItemBlockRemove check for it.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Renvilia
{
	public class EffectManager : BaseManager<EffectManager>
	{
		public GameObject[] m_prefEffects = new GameObject[0];
		Dictionary<string, GameObject> m_dicEffects = new Dictionary<string, GameObject>();
		
		#region MonoBehaviour
		protected override void Awake ()
		{
			base.Awake ();
			
			foreach (GameObject item in m_prefEffects)
			{
				// Dictionary.Add throws if two prefabs share a name.
				m_dicEffects.Add(item.name, item);
			}
		}
		#endregion
		
		protected string GetEffectName(string effectName)
		{
			return BaseInstance<XmlManager>.Instance.GetXml("Effect", string.Empty).GetString(effectName, "DATA");
		}
		
		public Effect CreateEffect(string effectName, Transform p, Vector3 w)
		{
			Effect outEffect = null;
			GameObject tempCreateEffect = GetEffect(effectName);
			if (tempCreateEffect != null)
			{
				outEffect = tempCreateEffect.GetComponent<Effect>();
				Renvilia.Help.SetParent(tempCreateEffect.transform, p, Renvilia.Help.eSetAttachType.RESTORE);
				tempCreateEffect.transform.position = w;
			}
			
			return outEffect;
		}
		
		protected GameObject GetEffect(string effectName)
		{
			string name = GetEffectName(effectName);
			if (m_dicEffects.ContainsKey(name))
			{
				// Every call creates a new instance; nothing here pools or destroys effects.
				GameObject instance = GameObject.Instantiate(m_dicEffects[name]);
				return instance;
			}
			return null;
		}
	}
}
