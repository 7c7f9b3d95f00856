// The game started the way a player starts it, through the host in example/, and the few ways the
// tests look at it. The tests share static state (singletons, PlayerPrefs, the frame loop), so they
// run one at a time.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Renvilia;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	// A first start: no save, past the splash and into a new game on stage 0.
	public static Host Start(int seed = 1)
	{
		PlayerPrefs.path = null;
		return Resume(seed);
	}

	// A later start on the same PlayerPrefs.
	public static Host Resume(int seed = 1)
	{
		Host host = Launch(seed);
		host.Run("wait 6");
		return host;
	}

	public static Host Launch(int seed = 1)
	{
		UnityEngine.Random.InitState(seed);
		Advertisement.result = ShowResult.Finished;
		SlXmlMgr.Instance.ChangeLang(0);
		return new Host(TextWriter.Null);
	}

	// Puts blocks on the board as the game restores one: cells in index order (y * 4 + x, y = 0 the
	// bottom row), 0 for an empty cell.
	public static void Board(params long[] cells)
	{
		BlockManager.Instance.ClearBlock(true);
		BlockManager.Instance.SetPlayBlock(cells);
		foreach(long cell in cells)
			BlockManager.Instance.MaxBlockType = cell;
		// A frame, as a player gets between two lines, so new blocks have started.
		Engine.Step(1f / Application.targetFrameRate);
	}

	public static long[] Cells() { return BlockManager.Instance.GetBlockNumsArray(); }

	public static int Count() { return Cells().Count(c => c != 0); }

	// The active step: steps switch themselves on when entered and off when left.
	public static string Step() { return StepManager.Instance.m_stepList.Single(s => s.gameObject.activeSelf).name; }

	// What the stand-ins print (sounds, ads, urls, Debug) while act runs.
	public static string Printed(Action act)
	{
		TextWriter old = Console.Out;
		StringWriter text = new StringWriter();
		Console.SetOut(text);
		try
		{
			act();
		}
		finally
		{
			Console.SetOut(old);
		}
		return text.ToString();
	}

	public static T Live<T>() where T : Component { return (T)UnityEngine.Object.FindObjectOfType(typeof(T)); }

	public static GameSave.GameFile Saved() { return JsonUtility.FromJson<GameSave.GameFile>(PlayerPrefs.GetString(Static._saveName)); }
}
