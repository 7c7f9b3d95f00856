// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform and Camera, with the frame loop (Engine) that the host drives in Unity's
// place. Unity is a whole engine and is not rebuilt; this runs the game's scripts the way Unity runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string m_name = "";
		internal bool m_destroyed;

		public virtual string name { get { return m_name; } set { m_name = value; } }

		static bool IsDead(Object o) { return ReferenceEquals(o, null) || o.m_destroyed; }

		// As in Unity, a destroyed object compares equal to null and converts to false.
		public static bool operator ==(Object a, Object b) { return IsDead(a) || IsDead(b) ? IsDead(a) && IsDead(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsDead(o); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original)
		{
			GameObject go = original as GameObject;
			// A component or other non-GameObject is copied alone and shallowly here. Unity's
			// Instantiate of a component copies its whole GameObject and returns the copy's
			// component.
			return go != null ? Engine.Clone(go) : (Object)original.MemberwiseClone();
		}

		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

		public static void Destroy(Object o) { Engine.Destroy(o); }

		public static Object FindObjectOfType(Type type) { return Engine.Find(type); }
	}

	public class Component : Object
	{
		internal GameObject m_gameObject;
		internal bool m_awoken, m_started;

		public GameObject gameObject { get { return m_gameObject; } }
		public Transform transform { get { return m_gameObject.transform; } }
		public override string name { get { return m_gameObject.name; } set { m_gameObject.name = value; } }
		public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() { return m_gameObject.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		[SerializeField] bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if(m_Enabled == value)
					return;
				m_Enabled = value;
				if(m_awoken && gameObject.activeInHierarchy)
					Engine.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		internal bool m_active = true;
		internal bool m_pendingDestroy;
		readonly Transform m_transform;

		public GameObject(string name)
		{
			this.name = name;
			m_transform = new Transform();
			Attach(m_transform);
			Engine.s_objects.Add(this);
		}

		public Transform transform { get { return m_transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return m_active; } }
		internal bool activeInHierarchy { get { return m_active && (m_transform.m_parent == null || m_transform.m_parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if(m_active == value)
				return;
			bool was = activeInHierarchy;
			m_active = value;
			Engine.ActiveChanged(this, was);
		}

		internal void Attach(Component c)
		{
			c.m_gameObject = this;
			m_components.Add(c);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if(activeInHierarchy)
				Engine.Awaken(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach(Component c in m_components)
				if(c is T)
					return (T)(object)c;
			return default(T);
		}

		// This object's and its active children's components, as Unity gives them by default.
		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			Collect(this, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject go, List<T> found)
		{
			foreach(Component c in go.m_components)
				if(c is T)
					found.Add((T)(object)c);
			foreach(Transform child in go.m_transform.m_children)
				if(child.gameObject.m_active)
					Collect(child.gameObject, found);
		}

		// Calls the named method, public or not, on every component that has it, with or without the
		// one argument.
		public void SendMessage(string methodName, object value = null)
		{
			// A method that no component has is skipped silently here, while Unity by default logs
			// an error for a message without a receiver.
			foreach(Component c in m_components.ToArray())
				Engine.Call(c, methodName, value);
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform m_parent;
		internal readonly List<Transform> m_children = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return m_parent; } }
		public IEnumerator GetEnumerator() { return m_children.ToArray().GetEnumerator(); }

		Vector3 lossyScale { get { return m_parent == null ? localScale : Vector3.Scale(m_parent.lossyScale, localScale); } }

		// Rotation is left out of the world position: the scripts only rotate a sprite to flip it.
		public Vector3 position
		{
			get { return m_parent == null ? localPosition : m_parent.position + Vector3.Scale(m_parent.lossyScale, localPosition); }
			set { localPosition = m_parent == null ? value : Vector3.Unscale(value - m_parent.position, m_parent.lossyScale); }
		}

		public void SetParent(Transform parent, bool worldPositionStays = true)
		{
			Vector3 world = position;
			bool was = gameObject.activeInHierarchy;
			if(m_parent != null)
				m_parent.m_children.Remove(this);
			m_parent = parent;
			if(parent != null)
				parent.m_children.Add(this);
			// Only the world position is kept here. When worldPositionStays is true, Unity also
			// adjusts local rotation and scale to keep the world ones.
			if(worldPositionStays)
				position = world;
			Engine.ActiveChanged(gameObject, was);
		}
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0f, 0f, 1f, 1f);
		public float orthographicSize = 5f;

		/// <summary>
		/// Gives the first active camera of any kind here, whereas Unity's Camera.main gives the
		/// first enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main { get { return Engine.Find(typeof(Camera)) as Camera; } }

		// An orthographic camera looking down z over the whole screen.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			float aspect = (float)Screen.width / Screen.height;
			return new Vector3((d.x / (2f * orthographicSize * aspect) + 0.5f) * Screen.width, (d.y / (2f * orthographicSize) + 0.5f) * Screen.height, d.z);
		}
	}

	/// <summary>
	/// The stand-in's frame loop, which the host calls in Unity's place: Awake and OnEnable on
	/// activation, Start before the first Update, Update, due Invokes, animations, LateUpdate, and
	/// Destroy with OnDestroy at the end of the frame.
	/// </summary>
	public static class Engine
	{
		internal static readonly List<GameObject> s_objects = new List<GameObject>();
		static readonly List<Object> s_destroy = new List<Object>();
		static readonly List<(float time, MonoBehaviour target, string method)> s_invokes = new List<(float time, MonoBehaviour target, string method)>();
		static readonly Dictionary<string, MethodInfo> s_methods = new Dictionary<string, MethodInfo>();

		public static IList<GameObject> objects { get { return s_objects.AsReadOnly(); } }

		public static void Step(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			GameObject[] objs = s_objects.ToArray();
			ForEach(objs, b => { if(!b.m_started) { b.m_started = true; Call(b, "Start"); } });
			ForEach(objs, b => Call(b, "Update"));
			foreach(var invoke in s_invokes.ToArray())
			{
				if(invoke.time > Time.time + 0.0001f)
					continue;
				s_invokes.Remove(invoke);
				if(invoke.target)
					Call(invoke.target, invoke.method);
			}
			foreach(GameObject go in objs)
				if(go && go.activeInHierarchy)
					foreach(Component c in go.m_components.ToArray())
						if(c is Animation)
							((Animation)c).Advance(deltaTime);
			ForEach(objs, b => Call(b, "LateUpdate"));
			foreach(Object o in s_destroy.ToArray())
				DestroyNow(o);
			s_destroy.Clear();
		}

		// Ends the scene: every object is destroyed at once, as loading a new scene does.
		public static void Clear()
		{
			foreach(GameObject go in s_objects.ToArray())
				if(go.transform.m_parent == null)
					DestroyNow(go);
			s_destroy.Clear();
			s_invokes.Clear();
		}

		static void ForEach(GameObject[] objs, Action<MonoBehaviour> action)
		{
			foreach(GameObject go in objs)
				if(go && go.activeInHierarchy)
					foreach(Component c in go.m_components.ToArray())
					{
						MonoBehaviour b = c as MonoBehaviour;
						if(b && b.enabled && b.m_awoken && go.activeInHierarchy)
							action(b);
					}
		}

		internal static void AddInvoke(MonoBehaviour b, string method, float time)
		{
			s_invokes.Add((Time.time + time, b, method));
		}

		internal static Object Find(Type type)
		{
			foreach(GameObject go in s_objects)
				if(go && go.activeInHierarchy)
					foreach(Component c in go.m_components)
						if(type.IsInstanceOfType(c))
							return c;
			return null;
		}

		// Calls a script's method by name, as Unity does; what it throws is logged and the game goes on.
		internal static void Call(Component c, string name, object arg = null)
		{
			MethodInfo m = Method(c.GetType(), name, arg != null);
			if(m == null && arg != null)
				m = Method(c.GetType(), name, false);
			if(m == null)
				return;
			try
			{
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { arg });
			}
			catch(TargetInvocationException ex)
			{
				Debug.LogError(ex.InnerException);
			}
		}

		static MethodInfo Method(Type type, string name, bool withArg)
		{
			string key = type.FullName + "." + name + withArg;
			MethodInfo found;
			if(s_methods.TryGetValue(key, out found))
				return found;
			for(Type t = type; t != null && found == null && t != typeof(Component); t = t.BaseType)
				foreach(MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if(m.Name == name && m.GetParameters().Length == (withArg ? 1 : 0))
						found = m;
			s_methods[key] = found;
			return found;
		}

		internal static void Awaken(Component c)
		{
			if(!c.m_awoken)
			{
				c.m_awoken = true;
				Call(c, "Awake");
			}
			Behaviour b = c as Behaviour;
			if(b == null || b.enabled)
				Call(c, "OnEnable");
		}

		internal static void ActiveChanged(GameObject go, bool was)
		{
			bool now = go.activeInHierarchy;
			if(was != now)
				Apply(go, now);
		}

		static void Apply(GameObject go, bool active)
		{
			if(!go.m_active)
				return;
			foreach(Component c in go.m_components.ToArray())
			{
				if(active)
					Awaken(c);
				else if(c.m_awoken && (!(c is Behaviour) || ((Behaviour)c).enabled))
					Call(c, "OnDisable");
			}
			foreach(Transform child in go.transform.m_children.ToArray())
				Apply(child.gameObject, active);
		}

		internal static void Destroy(Object o)
		{
			if(o == null)
				return;
			GameObject go = o as GameObject;
			if(go != null)
				go.m_pendingDestroy = true;
			if(!s_destroy.Contains(o))
				s_destroy.Add(o);
		}

		/// <summary>
		/// Only OnDestroy runs here when a script is destroyed. Unity first calls OnDisable on an
		/// enabled script of an active object.
		/// </summary>
		static void DestroyNow(Object o)
		{
			if(o.m_destroyed)
				return;
			GameObject go = o as GameObject;
			if(go == null)
			{
				Component c = o as Component;
				if(c != null)
				{
					c.gameObject.m_components.Remove(c);
					if(c.m_awoken)
						Call(c, "OnDestroy");
				}
				o.m_destroyed = true;
				return;
			}
			foreach(Transform child in go.transform.m_children.ToArray())
				DestroyNow(child.gameObject);
			foreach(Component c in go.m_components.ToArray())
				if(c.m_awoken)
					Call(c, "OnDestroy");
			if(go.transform.m_parent != null)
				go.transform.m_parent.m_children.Remove(go.transform);
			foreach(Component c in go.m_components)
				c.m_destroyed = true;
			go.m_destroyed = true;
			s_objects.Remove(go);
		}

		// Instantiate: the whole tree is copied, serialized fields deep, with references into the tree
		// pointed at the copies; then the copy wakes as Unity wakes a new object.
		internal static GameObject Clone(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(original, null, map);
			copy.name = original.name + "(Clone)";
			foreach(KeyValuePair<Object, Object> pair in map)
				if(pair.Key is Component && !(pair.Key is Transform))
					CopyFields(pair.Key, pair.Value, map);
			if(copy.activeInHierarchy)
				Apply(copy, true);
			return copy;
		}

		static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(original.name);
			copy.m_active = original.m_active;
			Transform t = copy.transform, o = original.transform;
			t.localPosition = o.localPosition;
			t.localEulerAngles = o.localEulerAngles;
			t.localScale = o.localScale;
			t.m_parent = parent;
			if(parent != null)
				parent.m_children.Add(t);
			map[original] = copy;
			map[o] = t;
			foreach(Component c in original.m_components)
			{
				if(c is Transform)
					continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.Attach(n);
				map[c] = n;
			}
			foreach(Transform child in o.m_children)
				CopyTree(child.gameObject, t, map);
			return copy;
		}

		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			for(Type t = from.GetType(); t != null && t != typeof(Object); t = t.BaseType)
				foreach(FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if(!f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && Serialized(f.FieldType))
						f.SetValue(to, CloneValue(f.GetValue(from), map));
		}

		static bool Serialized(Type t)
		{
			if(t.IsArray)
				return Serialized(t.GetElementType());
			if(t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return Serialized(t.GetGenericArguments()[0]);
			return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
				|| (t.IsDefined(typeof(SerializableAttribute), false) && !t.IsGenericType && t.Assembly != typeof(object).Assembly);
		}

		static object CloneValue(object v, Dictionary<Object, Object> map)
		{
			if(ReferenceEquals(v, null) || v is string || v.GetType().IsValueType)
				return v;
			Object o = v as Object;
			if(!ReferenceEquals(o, null))
			{
				Object mapped;
				return map.TryGetValue(o, out mapped) ? mapped : o;
			}
			Array a = v as Array;
			if(a != null)
			{
				Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for(int i = 0; i < a.Length; ++i)
					copy.SetValue(CloneValue(a.GetValue(i), map), i);
				return copy;
			}
			IList list = v as IList;
			if(list != null)
			{
				IList copy = (IList)Activator.CreateInstance(v.GetType());
				foreach(object item in list)
					copy.Add(CloneValue(item, map));
				return copy;
			}
			object value = Activator.CreateInstance(v.GetType(), true);
			CopyFields(v, value, map);
			return value;
		}
	}
}
