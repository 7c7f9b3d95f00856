/*
 * Treats the marker transforms as the corners of the bunnies' area: IsInner tests a local position
 * against it, and BunnyDepth turns height into draw depth.
 */
using UnityEngine;
using Renvilia;

public class BunnyRound : Renvilia.BaseInstance<BunnyRound>
{
	protected enum ePosition
	{
		TOP,
		RIGHT,
		BOTTOM,
		LEFT,
	}

	public bool IsInner(Vector3 pos)
	{
		for(int index = 0; index < m_transPositions.Length; ++index)
		{
			// Edges wrap from the last marker back to the first, and a positive result for any
			// edge means the position is outside.
			int next = (index + 1) % m_transPositions.Length;
			float f = Help.IsInVector2D(m_transPositions[index].localPosition, m_transPositions[next].localPosition, pos);
			if(0f < f)
			{
				return false;
			}
		}

		return true;
	}

	public int BunnyDepth(Vector3 localPos)
	{
		int depth = 0;

		// Indexes assume m_transPositions is ordered TOP, RIGHT, BOTTOM, LEFT. With top y 300 and
		// bottom y -100, a bunny at y 100 gets depth 400 - 200 = 200, so lower bunnies get larger
		// depths.
		int height = (int)(m_transPositions[(int)ePosition.TOP].localPosition.y - m_transPositions[(int)ePosition.BOTTOM].localPosition.y);
		int curr = (int)(localPos.y - m_transPositions[(int)ePosition.BOTTOM].localPosition.y);

		depth = height - curr;

		if(0 > depth)
		{
			depth = 0;
		}

		return depth;
	}

	public Transform[] m_transPositions;
}
