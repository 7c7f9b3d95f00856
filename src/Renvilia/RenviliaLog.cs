/*
 * Passes an error message straight to Unity's Debug.LogError.
 */
using UnityEngine;

namespace Renvilia
{
	public class RenviliaLog
	{
		public static void LogE(string message)
		{
			Debug.LogError(message);
		}
	}
}
