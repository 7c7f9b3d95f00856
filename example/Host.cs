// The console host that does Unity's part: it builds the scene, runs its frames at the game's own
// rate, turns the player's lines into swipes, taps, touches, the back key and button presses, and
// prints what the renderer would show: the board, objects switched on or off, label and sprite changes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;
using Renvilia;

/// <summary>
/// Drives the game one typed line at a time: Run sends the line to Swipe, Tap, Press or straight
/// input fields, then always runs LineSeconds of frames and calls Print. Print snapshots each shown
/// object's active flag, label text and sprite name, plus the board and block list strings, and
/// writes only what differs from the previous snapshot. The constructor takes a silent snapshot
/// after building the scene, so later output starts from that baseline.
/// </summary>
public class Host
{
	public const float LineSeconds = 0.5f;

	// The board is drawn as a diamond, so each of its directions is a diagonal on the screen.
	static readonly Dictionary<string, Vector3> s_swipes = new Dictionary<string, Vector3>
	{
		{ "left", new Vector3(-71f, 71f, 0f) }, { "up", new Vector3(71f, 71f, 0f) },
		{ "right", new Vector3(71f, -71f, 0f) }, { "down", new Vector3(-71f, -71f, 0f) },
	};

	readonly TextWriter m_out;
	/// <summary>
	/// Per object: [0] "+" or "-" for activeSelf, [1] label text, [2] sprite name, "" where the
	/// component is absent.
	/// </summary>
	Dictionary<GameObject, string[]> m_seen = new Dictionary<GameObject, string[]>();
	string m_board = "";
	string m_list = "";

	public bool Quit;

	public Host(TextWriter output = null)
	{
		m_out = output ?? Console.Out;
		// Program's read loop stops once this is set.
		Application.quitting += () => Quit = true;
		SceneBuilder.Build();
		Print(false);
	}

	/// <summary>
	/// Falls back to 30 frames a second when no target rate is set, so a frame lasts 1/30 s.
	/// </summary>
	static float FrameTime { get { return Application.targetFrameRate > 0 ? 1f / Application.targetFrameRate : 1f / 30f; } }

	public void Frames(float seconds)
	{
		// The loop ends only as Engine.Step moves Time.time on; the 0.001 keeps float rounding in
		// the summed steps from adding one extra frame.
		float end = Time.time + seconds - 0.001f;
		while(Time.time < end)
			Engine.Step(FrameTime);
	}

	public void Run(string line)
	{
		// A blank line returns here, with no frames and no print.
		string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if(words.Length == 0)
			return;
		try
		{
			switch(words[0])
			{
			case "wait": Frames(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
			case "swipe": Swipe(s_swipes[words[1]]); break;
			case "tap": Tap(int.Parse(words[1])); break;
			// The touch and the back key each last exactly one frame.
			case "touch": Input.touchCount = 1; Engine.Step(FrameTime); Input.touchCount = 0; break;
			case "back": Input.keyDown = KeyCode.Escape; Engine.Step(FrameTime); Input.keyDown = KeyCode.None; break;
			default: Press(words); break;
			}
		}
		catch(Exception ex) when (ex is FormatException || ex is IndexOutOfRangeException || ex is KeyNotFoundException)
		{
			m_out.WriteLine("? " + line + ": " + ex.Message);
		}
		Frames(LineSeconds);
		Print(true);
	}

	// What NGUI sends the ScrollHandler's object for a swipe: press, drag, release.
	void Swipe(Vector3 move)
	{
		GameObject target = ScrollHandler.Instance.gameObject;
		// The press starts at screen centre and the drag ends one diagonal away, so the drag
		// covers exactly the move vector.
		Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
		target.SendMessage("OnPress", true);
		Input.mousePosition = Input.mousePosition + move;
		target.SendMessage("OnDrag");
		target.SendMessage("OnPress", false);
	}

	void Tap(int index)
	{
		Block block = BlockManager.Instance.GetBlock(index);
		if(block == null)
			m_out.WriteLine("? no block at " + index);
		else
			block.GetComponentsInChildren<Collider>()[0].gameObject.SendMessage("OnClick");
	}

	// A UI button: Type.Method [arg] on the scene's live component of that type.
	void Press(string[] words)
	{
		string[] name = words[0].Split('.');
		// Needs exactly "Type.Method"; the type is matched by simple name in UiManager's assembly
		// and must be a Component.
		Type type = name.Length != 2 ? null : Array.Find(typeof(UiManager).Assembly.GetTypes(), t => t.Name == name[0] && typeof(Component).IsAssignableFrom(t));
		Component target = type == null ? null : UnityEngine.Object.FindObjectOfType(type) as Component;
		// The method must be public and take as many parameters as there are words after the
		// first.
		MethodInfo method = target == null ? null : Array.Find(type.GetMethods(BindingFlags.Public | BindingFlags.Instance), m => m.Name == name[1] && m.GetParameters().Length == words.Length - 1);
		if(method == null)
		{
			m_out.WriteLine("? " + (type == null ? "unknown line or type: " : target == null ? "nothing live of type: " : "unknown method: ") + string.Join(" ", words));
			return;
		}
		// The word is converted with the invariant culture, so "0.5" parses as a float anywhere.
		object[] args = words.Length == 1 ? null : new[] { Convert.ChangeType(words[1], method.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
		try
		{
			method.Invoke(target, args);
		}
		catch(TargetInvocationException ex)
		{
			// Exceptions thrown inside the method are logged and the host carries on.
			Debug.LogError(ex.InnerException);
		}
	}

	// Blocks, slots and steps are left out: the board shows them.
	static bool Hidden(GameObject go)
	{
		for(Transform t = go.transform; t != null; t = t.parent)
			if(t.name == "Prefabs" || t.name == "StepManager" || t.GetComponent<Block>() != null || t == SlotManager.Instance.m_transSlotPanel)
				return true;
		return false;
	}

	void Print(bool print)
	{
		Dictionary<GameObject, string[]> now = new Dictionary<GameObject, string[]>();
		foreach(GameObject go in Engine.objects)
		{
			if(Hidden(go))
				continue;
			UILabel label = go.GetComponent<UILabel>();
			UISprite sprite = go.GetComponent<UISprite>();
			now[go] = new[] { go.activeSelf ? "+" : "-", label == null ? "" : label.text ?? "", sprite == null ? "" : sprite.spriteName };
		}
		string board = Board(), list = List();
		if(print)
		{
			foreach(KeyValuePair<GameObject, string[]> pair in now)
			{
				string[] was;
				if(!m_seen.TryGetValue(pair.Key, out was))
					was = new[] { "-", "", "" };
				if(was[0] != pair.Value[0])
					m_out.WriteLine(pair.Value[0] + pair.Key.name);
				for(int i = 1; i < 3; ++i)
					if(was[i] != pair.Value[i])
						m_out.WriteLine(pair.Key.name + " = " + pair.Value[i]);
			}
			// Objects no longer in Engine.objects that were last active are reported as switched
			// off.
			foreach(KeyValuePair<GameObject, string[]> pair in m_seen)
				if(!now.ContainsKey(pair.Key) && pair.Value[0] == "+" && !Hidden(pair.Key))
					m_out.WriteLine("-" + pair.Key.name);
			if(list != m_list)
				m_out.WriteLine("list:" + (list == "" ? " (closed)" : list));
			if(board != m_board)
				m_out.Write("board:" + Environment.NewLine + board);
		}
		// The snapshot is kept even when printing is off, as in the constructor.
		m_seen = now;
		m_board = board;
		m_list = list;
	}

	static string Board()
	{
		StageManager stages = StageManager.Instance;
		if(stages == null || stages.currStage == null || BlockManager.Instance.CurrBlocks == null)
			return "";
		long[,] nums = BlockManager.Instance.GetBlockNums();
		StringBuilder text = new StringBuilder();
		// Row y = 0 is the bottom, so rows print from the top down; each cell is five wide, "."
		// when empty.
		for(int y = stages.currStage.m_slotSize - 1; y >= 0; --y)
		{
			for(int x = 0; x < stages.currStage.m_slotSize; ++x)
				text.Append(nums[y, x] == 0 ? "    ." : nums[y, x].ToString().PadLeft(5));
			text.AppendLine();
		}
		return text.ToString();
	}

	// The block list, each type marked * where it is highlighted.
	static string List()
	{
		StringBuilder text = new StringBuilder();
		foreach(Block block in ShowMissionBlocks.Instance.m_grid.GetComponentsInChildren<Block>())
			text.Append(" " + block.Type + (block.m_uiSpriteBlock.color.r > 0.5f ? "*" : ""));
		return text.ToString();
	}
}
