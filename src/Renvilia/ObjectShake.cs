/*
 * Plays the "shake" clip on the assigned Animation when OnShake is called.
 */
using UnityEngine;

namespace Renvilia
{
	public class ObjectShake : MonoBehaviour
	{
		public void OnShake()
		{
			m_aniShake.Play("shake");
		}

		public Animation m_aniShake;
	}
}
