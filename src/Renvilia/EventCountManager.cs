/*
 * Tracks the objects taking part in an ongoing event. Add registers an object once, Remove drops
 * it, and IsEvent is true while any object is registered.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Renvilia
{
	public class EventCountManager : BaseInstance<EventCountManager>
	{
		List<object> m_eventObjects = new List<object>();
		
		public bool IsEvent()
		{
			return 0 < m_eventObjects.Count;
		}
		
		public void Add(object o)
		{
			if(!m_eventObjects.Contains(o))
			{
				m_eventObjects.Add(o);
			}
		}
		
		public void Remove(object o)
		{
			m_eventObjects.Remove(o);
		}
	}
}
