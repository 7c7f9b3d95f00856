using UnityEngine;

namespace Renvilia
{
	public class Help
	{
		public enum eSetAttachType
		{
			INIT,		// 새로 붙임: 위치, 회전 0, 크기 1
			RESTORE,	// 자신의 로컬 위치, 회전, 크기 유지
		}

		public static void SetParent(Transform child, Transform parent, eSetAttachType type)
		{
			child.SetParent(parent, false);
			if(eSetAttachType.INIT == type)
			{
				child.localPosition = Vector3.zero;
				child.localEulerAngles = Vector3.zero;
				child.localScale = Vector3.one;
			}
		}

		public static void RemoveAllChild(Transform parent)
		{
			foreach(Transform child in parent)
			{
				Object.Destroy(child.gameObject);
			}
		}

		/// <summary>
		/// Puts a scrolled list panel back where it started.
		/// </summary>
		public static void ResetPanel(UIPanel panel)
		{
			panel.transform.localPosition = Vector3.zero;
		}

		/// <summary>
		/// The side of a square board of the given slot count, e.g. 16 gives 4.
		/// </summary>
		public static int FindSquareNumber(int number)
		{
			int side = 0;
			while((side + 1) * (side + 1) <= number)
			{
				++side;
			}
			return side;
		}

		/// <summary>
		/// The z of the cross product (b-a) x (p-a) in x and y: positive when p lies left of a->b,
		/// negative when right, 0 on the line.
		/// </summary>
		public static float IsInVector2D(Vector3 a, Vector3 b, Vector3 p)
		{
			return (b.x - a.x) * (p.y - a.y) - (b.y - a.y) * (p.x - a.x);
		}
	}
}
