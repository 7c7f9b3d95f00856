/*
 * A spawned visual effect that plays Animator states, carries one optional callback, and destroys
 * itself once none of its particle systems is both alive and emitting.
 */
using UnityEngine;
using Renvilia;

namespace Renvilia
{
	public class Effect : MonoBehaviour
	{
		public void ActiveAni(string aniName)
		{
			m_animator.Play(aniName);
		}

		public Static.function Callback
		{
			get
			{
				return m_callback;
			}
			set
			{
				m_callback = value;
			}
		}

		/// <summary>
		/// Destroys the effect without running the pending callback.
		/// </summary>
		public void SelfDestroy()
		{
			m_callback = null;
			Destroy(gameObject);
		}

		/// <summary>
		/// The field is cleared before the call, so a later call, even one made from inside the
		/// callback, does not run it again.
		/// </summary>
		public void ActiveCallback()
		{
			if(null != m_callback)
			{
				Static.function callback = m_callback;
				m_callback = null;
				callback();
			}
		}

		void Update()
		{
			if(null != m_particles && 0 < m_particles.Length)
			{
				bool alive = false;
				foreach(ParticleSystem p in m_particles)
				{
					if(p.IsAlive() && p.isEmitting)
					{
						alive = true;
						break;
					}
				}

				// A waiting callback runs once as the effect ends.
				if(false == alive)
				{
					ActiveCallback();
					Object.Destroy(gameObject);
				}
			}
		}

		public Animator m_animator;
		public ParticleSystem[] m_particles;

		protected Static.function m_callback = null;
	}
}
