// Stand-in for Unity's animation, audio and particle components that the scripts call: Animation
// (clips play for their length, loop by wrap mode and send their events' function names to the
// object), Animator, AudioClip, AudioSource (a clip plays for its length) and ParticleSystem
// (emits for its duration). Nothing is drawn or heard; music is printed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	public class AnimationEvent
	{
		public string functionName;
		public float time;
	}

	public class AnimationClip : Object
	{
		public float length = 1f;
		public WrapMode wrapMode = WrapMode.Once;
		internal readonly List<AnimationEvent> m_events = new List<AnimationEvent>();

		public void AddEvent(AnimationEvent evt) { m_events.Add(evt); }
	}

	public class AnimationState
	{
		internal AnimationClip clip;
		internal float time;
	}

	public class Animation : Behaviour
	{
		[SerializeField] List<string> m_names = new List<string>();
		[SerializeField] List<AnimationClip> m_clips = new List<AnimationClip>();
		AnimationState m_state;
		bool m_playing;

		public void AddClip(AnimationClip clip, string newName)
		{
			m_names.Add(newName);
			m_clips.Add(clip);
		}

		public AnimationState this[string name]
		{
			get
			{
				int index = m_names.IndexOf(name);
				return index < 0 ? null : new AnimationState { clip = m_clips[index] };
			}
		}

		public bool isPlaying { get { return m_playing; } }

		/// <summary>
		/// Play always restarts the clip from time zero here, even when it is already playing,
		/// whereas Unity leaves an already playing clip where it is.
		/// </summary>
		public bool Play(string animation)
		{
			m_state = this[animation];
			m_playing = m_state != null;
			return m_playing;
		}

		public void Stop() { m_playing = false; }

		public void Rewind()
		{
			if(m_state != null)
				m_state.time = 0f;
		}

		internal void Advance(float deltaTime)
		{
			if(!m_playing || !enabled)
				return;
			AnimationClip clip = m_state.clip;
			float from = m_state.time, to = from + deltaTime;
			foreach(AnimationEvent evt in clip.m_events.ToArray())
				if(evt.time > from && evt.time <= Math.Min(to, clip.length))
					gameObject.SendMessage(evt.functionName);
			m_state.time = to;
			if(to >= clip.length)
			{
				if(clip.wrapMode == WrapMode.Loop && clip.length > 0f)
					m_state.time = to % clip.length;
				else
					m_playing = false;
			}
		}
	}

	public class Animator : Behaviour
	{
		string m_state;

		/// <summary>
		/// Only the state name is kept in this stub; no state runs, unlike Unity's Animator.
		/// </summary>
		public void Play(string stateName) { m_state = stateName; }
	}

	public class AudioClip : Object
	{
		float m_length;

		public float length { get { return m_length; } }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, m_length = (float)lengthSamples / frequency };
		}
	}

	public class AudioSource : Behaviour
	{
		AudioClip m_clip;
		float m_end;
		float m_left;
		bool m_paused;

		public bool isPlaying { get { return m_clip != null && !m_paused && Time.time < m_end; } }

		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("[music] " + clip.name);
			m_clip = clip;
			m_paused = false;
			m_end = Time.time + clip.length;
		}

		public void Stop() { m_clip = null; m_paused = false; }

		public void Pause()
		{
			if(!isPlaying)
				return;
			Console.WriteLine("[music] paused");
			m_left = m_end - Time.time;
			m_paused = true;
		}

		public void UnPause()
		{
			if(!m_paused)
				return;
			Console.WriteLine("[music] resumed " + m_clip.name);
			m_end = Time.time + m_left;
			m_paused = false;
		}
	}

	public class ParticleSystem : Component
	{
		public float duration = 1f;
		readonly float m_start = Time.time;

		public bool isEmitting { get { return Time.time < m_start + duration; } }
		/// <summary>
		/// IsAlive is just isEmitting here, unlike Unity, which also counts particles still alive.
		/// </summary>
		public bool IsAlive() { return isEmitting; }
	}
}
