// Stand-in for Unity's value types and services that the scripts call: Vector3, Rect, Color, Time,
// Input, Screen, Application, Debug, Random, PlayerPrefs, JsonUtility, TextAsset, Collider,
// Renderer, Material, Mesh and the inspector attributes. Unity is not rebuilt; these do the same work.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1E-05f ? this / m : zero; } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
		internal static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		internal static Vector3 Unscale(Vector3 a, Vector3 b) { return new Vector3(a.x / b.x, a.y / b.y, a.z / b.z); }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public static bool operator ==(Rect a, Rect b) { return a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height; }
		public static bool operator !=(Rect a, Rect b) { return !(a == b); }
		public override bool Equals(object o) { return o is Rect && this == (Rect)o; }
		public override int GetHashCode() { return HashCode.Combine(x, y, width, height); }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color white { get { return new Color(1f, 1f, 1f); } }
		public static Color black { get { return new Color(0f, 0f, 0f); } }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	/// <summary>Input for one frame, which the host sets from the player's lines.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static int touchCount;
		public static KeyCode keyDown = KeyCode.None;

		public static bool GetKeyDown(KeyCode key) { return key == keyDown; }
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public static class Screen
	{
		/// <summary>
		/// Fixed at 720 by 1280, while Unity reports the real display size.
		/// </summary>
		public static int width { get { return 720; } }
		public static int height { get { return 1280; } }
	}

	public enum SystemLanguage { Chinese = 6, English = 10, Japanese = 22, Korean = 23, Unknown = 42 }

	public static class Application
	{
		public static int targetFrameRate = -1;

		/// <summary>Raised by Quit; the host ends on it.</summary>
		public static event Action quitting;

		public static void OpenURL(string url) { Console.WriteLine("[url] " + url); }

		public static void Quit()
		{
			Console.WriteLine("[quit]");
			if(quitting != null)
				quitting();
		}

		public static SystemLanguage systemLanguage
		{
			get
			{
				// Only four cultures map to a language and all others give Unknown, while Unity
				// reports many more languages.
				switch(CultureInfo.CurrentCulture.TwoLetterISOLanguageName)
				{
				case "ko": return SystemLanguage.Korean;
				case "ja": return SystemLanguage.Japanese;
				case "zh": return SystemLanguage.Chinese;
				case "en": return SystemLanguage.English;
				}
				return SystemLanguage.Unknown;
			}
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine("[log] " + message); }
		public static void LogWarning(object message) { Console.WriteLine("[warning] " + message); }
		public static void LogError(object message) { Console.WriteLine("[error] " + message); }
	}

	public static class Random
	{
		static System.Random s_random = new System.Random();

		public static void InitState(int seed) { s_random = new System.Random(seed); }
		public static int Range(int min, int max) { return max <= min ? min : s_random.Next(min, max); }
		public static float Range(float min, float max) { return min + s_random.Next(0, 1000001) / 1000000f * (max - min); }
	}

	/// <summary>
	/// Kept in a JSON file at path (set by the host) and written on every change; with no path it
	/// lives in memory only.
	/// </summary>
	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, int> ints = new Dictionary<string, int>();
			public Dictionary<string, string> strings = new Dictionary<string, string>();
		}

		static readonly JsonSerializerOptions s_options = new JsonSerializerOptions { IncludeFields = true };
		static Store s_store;
		static string s_path;

		public static string path
		{
			get { return s_path; }
			set { s_path = value; s_store = null; }
		}

		static Store Data
		{
			get
			{
				if(s_store == null)
					s_store = s_path != null && File.Exists(s_path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(s_path), s_options) : new Store();
				return s_store;
			}
		}

		static void Write()
		{
			if(s_path != null)
				File.WriteAllText(s_path, JsonSerializer.Serialize(Data, s_options));
		}

		public static bool HasKey(string key) { return Data.ints.ContainsKey(key) || Data.strings.ContainsKey(key); }

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return Data.ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			string value;
			return Data.strings.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) { Data.ints[key] = value; Write(); }
		public static void SetString(string key, string value) { Data.strings[key] = value; Write(); }
	}

	/// <summary>The public fields of [Serializable] classes, through System.Text.Json.</summary>
	public static class JsonUtility
	{
		static readonly JsonSerializerOptions s_options = new JsonSerializerOptions { IncludeFields = true };

		public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), s_options); }
		public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, s_options); }
	}

	public class TextAsset : Object
	{
		readonly string m_text;

		public TextAsset(string text) { m_text = text; }

		public string text { get { return m_text; } }
	}

	public class Collider : Behaviour
	{
	}

	public class Material : Object
	{
		public int renderQueue = 3000;
		internal Renderer m_owner;
	}

	public class Renderer : Behaviour
	{
		public Material sharedMaterial;

		// This renderer's own copy of its material, made on first use.
		public Material material
		{
			get
			{
				if(sharedMaterial.m_owner != this)
				{
					sharedMaterial = Instantiate(sharedMaterial);
					sharedMaterial.m_owner = this;
				}
				return sharedMaterial;
			}
		}
	}

	public class Mesh : Object
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored, so AddComponent adds no required component, unlike Unity.
		/// </summary>
		public RequireComponent(Type type) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}

namespace UnityEngine.UI
{
	/// <summary>Unity's UI namespace; the scripts name it but use none of its types.</summary>
	public static class Namespace
	{
	}
}
