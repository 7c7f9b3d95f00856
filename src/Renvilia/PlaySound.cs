/*
 * Forwards a sound name to SoundManager's PlaySound from a component on this object.
 */
using UnityEngine;

namespace Renvilia
{
	public class PlaySound : MonoBehaviour
	{
		public void Play(string soundName)
		{
			SoundManager.Instance.PlaySound(soundName);
		}
	}
}
