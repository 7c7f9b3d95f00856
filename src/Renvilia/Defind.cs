/*
 * Shared game types: play-step and direction enums, an integer grid Point, a parameterless
 * Callback delegate, and mission and block states.
 */
using UnityEngine;

namespace Renvilia
{
	public enum ePlayStep
	{
		CREATE,
		USERINPUT,
		STATEUPDATE,
		MOVE,
		BLOCKUPDATE
	}

	public enum eDir
	{
		NONE,
		LEFT,
		UP,
		RIGHT,
		DOWN
	}

	public struct Point
	{
		public int x;
		public int y;
	}
	
	public delegate void Callback();

	public enum eMissionState
	{
		PROGRESS,
		SUCCESS,
		FAIL
	}
	
	public enum eBlockState
	{
		NONE = 0,
		NEXT,
		REMOVE
	}
}
