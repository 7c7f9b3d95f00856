using System;
using System.Collections.Generic;

namespace Renvilia
{
	/// <summary>
	/// Holds the live instance of each BaseInstance type: Awake adds it and OnDestroy removes it.
	/// </summary>
	public class InstanceAvatar
	{
		protected static Dictionary<Type, object> s_instances = new Dictionary<Type, object>();

		public static void Add(object instance)
		{
			s_instances[instance.GetType()] = instance;
		}

		public static void Remove(object instance)
		{
			object registered;
			// A newer instance of the same type stays registered.
			if(s_instances.TryGetValue(instance.GetType(), out registered) && registered == instance)
			{
				s_instances.Remove(instance.GetType());
			}
		}

		public static T Get<T>()
		{
			object instance;
			return s_instances.TryGetValue(typeof(T), out instance) ? (T)instance : default(T);
		}
	}
}
