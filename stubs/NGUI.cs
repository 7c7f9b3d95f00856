// Stand-in for NGUI, the UI library the scripts are written against (no registry serves it): the
// widgets hold their text, sprite and depth; a panel groups its widgets into draw calls by depth from
// its starting render queue; the grid lays its children out; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public int depth;
	public Color color = Color.white;

	public UIDrawCall drawCall
	{
		get
		{
			UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
			if(panel == null || !gameObject.activeInHierarchy)
				return null;
			return panel.drawCalls.Find(dc => dc.m_depth == depth);
		}
	}
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";

	// The art is blank, so its own size is a scale of one.
	public void MakePixelPerfect() { transform.localScale = Vector3.one; }
}

public class UIDrawCall
{
	public int finalRenderQueue;
	internal int m_depth;
}

public class UIPanel : MonoBehaviour
{
	public int startingRenderQueue = 3000;

	// One draw call for each depth in use by the panel's active widgets, lowest first.
	public List<UIDrawCall> drawCalls
	{
		get
		{
			SortedSet<int> depths = new SortedSet<int>();
			foreach(UIWidget w in GetComponentsInChildren<UIWidget>())
				depths.Add(w.depth);
			List<UIDrawCall> calls = new List<UIDrawCall>();
			foreach(int d in depths)
				calls.Add(new UIDrawCall { m_depth = d, finalRenderQueue = startingRenderQueue + calls.Count });
			return calls;
		}
	}
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UIGrid : MonoBehaviour
{
	const float cellWidth = 200f;
	const float cellHeight = 200f;
	const int maxPerLine = 4;

	// Children in name order, row by row.
	public void Reposition()
	{
		List<Transform> children = new List<Transform>();
		foreach(Transform child in transform)
			if(!child.gameObject.m_pendingDestroy)
				children.Add(child);
		children.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		for(int i = 0; i < children.Count; ++i)
			children[i].localPosition = new Vector3(i % maxPerLine * cellWidth, -(i / maxPerLine) * cellHeight, 0f);
	}
}

public static class NGUITools
{
	// Kept in PlayerPrefs, so a later run keeps the player's choice.
	public static float soundVolume
	{
		get { return PlayerPrefs.HasKey("Sound") ? float.Parse(PlayerPrefs.GetString("Sound"), CultureInfo.InvariantCulture) : 1f; }
		set { PlayerPrefs.SetString("Sound", value.ToString(CultureInfo.InvariantCulture)); }
	}

	public static void PlaySound(AudioClip clip)
	{
		if(clip != null && soundVolume > 0.01f)
			Console.WriteLine("[sound] " + clip.name);
	}

	public static T FindInParents<T>(GameObject go) where T : Component
	{
		for(Transform t = go.transform; t != null; t = t.parent)
		{
			T found = t.GetComponent<T>();
			if(found != null)
				return found;
		}
		return null;
	}
}
