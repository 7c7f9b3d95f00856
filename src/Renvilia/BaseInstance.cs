/*
 * Base for scene singletons. Each component registers with InstanceAvatar in Awake and unregisters
 * in OnDestroy, and the static Instance reads back the object registered for T. Overrides of Awake
 * or OnDestroy must call the base method, or the object is never registered or never removed.
 */
using UnityEngine;

namespace Renvilia
{
	public class BaseInstance<T> : BaseMonoObject
	{
		public static T Instance
		{
			get {
				return InstanceAvatar.Get<T>();
			}
		}
		
		protected virtual void Awake()
		{
			InstanceAvatar.Add(this);
		}
		
		protected virtual void OnDestroy()
		{
			InstanceAvatar.Remove(this);
		}
		
	}
}
