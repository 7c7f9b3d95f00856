/*
 * Base MonoBehaviour that gives subclasses a string-keyed store of arbitrary values, empty
 * lifecycle hooks to override, and IsEnable mapped to the GameObject's active flag.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Renvilia
{
	public class BaseMonoObject : MonoBehaviour
	{
		/// <summary>
		/// Keys pass through ToString, so different objects with the same text share one entry. A
		/// missing key yields default(T), while a stored value of another type makes the cast
		/// throw.
		/// </summary>
		public T GetField<T>(object key)
		{
			CreateField();
			string k = key.ToString();
			return dataFields.ContainsKey(k) ? (T)dataFields[k] : default(T);
		}

		public void SetField(object key, object val)
		{
			string k = key.ToString();

			CreateField();

			if(dataFields.ContainsKey(k) == false)
			{
				dataFields.Add(k.ToString(), null);
			}
			dataFields[k] = val;
		}

		public void RemoveField(object key)
		{
			CreateField();
			dataFields.Remove(key.ToString());
		}

		protected void CreateField()
		{
			if(null == dataFields)
			{
				dataFields = new Dictionary<string, object>();
			}
		}

		public virtual void Init() {}
		public virtual void Reset() {}
		public virtual void Remove() {}

		public virtual void OnEnter() {}
		public virtual void OnUpdate() {}
		public virtual void OnLeave() {}

		public virtual bool IsEnable
		{
			get
			{
				return gameObject.activeSelf;
			}
			set
			{
				gameObject.SetActive(value);
			}
		}

		protected Dictionary<string, object> dataFields = new Dictionary<string, object>();
	}
}
