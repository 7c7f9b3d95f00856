/*
 * Plays a zoom on the mission-success spot. OnEnter hides the menu animation, starts the clear
 * effect and tweens this object's position and scale over m_directTime seconds. Update drives the
 * tween by counting m_elapsedTime down. Once the zoom-in has finished, any touch calls OnLeave,
 * which tweens back to the position and scale captured in Start and shows the menu. State returns
 * to DIRECT_NONE only after the zoom-out completes, so callers can poll it to know the sequence is
 * over.
 */
using UnityEngine;

namespace Renvilia
{
	public class MissionSuccessDirect : BaseInstance<MissionSuccessDirect>
	{
		public enum eState
		{
			DIRECT_NONE,
			DIRECT_ZOOM_IN,
			DIRECT_ZOOM_OUT,
		}

		#region public variable
		/// <summary>
		/// 이펙트 터지는 시간
		/// </summary>
		public float m_directTime = 1.0f;
		/// <summary>
		/// 이펙트 터지는 크기
		/// </summary>
		public Vector3 m_directScl = Vector3.one;
		/// <summary>
		/// 오브젝트를 이동하여 비추어 줄 연출 오브젝트
		/// </summary>
		public Animation m_ani;
		#endregion
		#region member variable
		/// <summary>
		/// Set by the caller before OnEnter. OnEnter and OnLeave multiply it component by component
		/// with m_directScl to get the zoomed position.
		/// </summary>
		protected Vector3 m_missionSuccesPos;

		protected eState m_state;
		
		protected float m_elapsedTime;

		protected Vector3 m_orgPos;
		protected Vector3 m_orgScl;

		protected Vector3 m_startPos;
		protected Vector3 m_endPos;
		protected Vector3 m_startScl;
		protected Vector3 m_endScl;
		#endregion
		#region property
		public Vector3 MissionSuccessPos
		{
			set { m_missionSuccesPos = value; }
		}
		public eState State
		{
			get { return m_state; }
		}
		#endregion
		#region callback function
		private void Start ()
		{
			m_orgPos = transform.position;
			m_orgScl = transform.localScale;
		}
		private void Update ()
		{
			// A positive value means a tween is running. Zero means idle, either before OnEnter or
			// after a tween has finished.
			if(0.0f < m_elapsedTime)
			{
				m_elapsedTime -= Time.deltaTime;
				// Clamping to zero makes the last frame lerp at exactly t = 1. Only the zoom-out
				// ends the sequence; the zoom-in stays in DIRECT_ZOOM_IN until a touch arrives.
				if(0.0f > m_elapsedTime)
				{
					m_elapsedTime = 0.0f;
					switch(m_state)
					{
					case eState.DIRECT_ZOOM_OUT:
						m_state = eState.DIRECT_NONE;
						break;
					}
				}
				
				// t = (m_directTime - m_elapsedTime) / m_directTime rises from 0 to 1. For
				// example, with m_directTime 1 and 0.25 s left, t is 0.75.
				transform.position = Vector3.Lerp(m_startPos, m_endPos, (m_directTime-m_elapsedTime)/m_directTime);
				transform.localScale = Vector3.Lerp(m_startScl, m_endScl, (m_directTime-m_elapsedTime)/m_directTime);
			}
			else
			{
				switch(m_state)
				{
				case eState.DIRECT_ZOOM_IN:
					if(0 != Input.touchCount)
						OnLeave();
					break;
				}
			}
		}
		#endregion

		#region method
		public override void Init ()
		{
			m_elapsedTime = 0.0f;
			transform.position = m_orgPos;
			transform.localScale = m_orgScl;
		}
		public override void OnEnter()
		{
			m_state = eState.DIRECT_ZOOM_IN;
			m_ani.Stop();
			m_ani.Play("menu_hide");
			
			m_elapsedTime = m_directTime;
			
			m_startPos = transform.position;
			// Example: a success position of (-2, 3, 0) with m_directScl (2, 2, 1) gives an end
			// position of (-4, 6, 0).
			m_endPos = new Vector3(m_missionSuccesPos.x * m_directScl.x, m_missionSuccesPos.y * m_directScl.y, m_missionSuccesPos.z * m_directScl.z);
			m_startScl = Vector3.one;
			m_endScl = m_directScl;
			
			UiManager.Instance.OnClearEffect();
		}
		public override void OnLeave()
		{
			m_state = eState.DIRECT_ZOOM_OUT;
			m_ani.Stop();
			m_ani.Play("menu_show");
			
			m_elapsedTime = m_directTime;
			
			m_startPos = new Vector3(m_missionSuccesPos.x * m_directScl.x, m_missionSuccesPos.y * m_directScl.y, m_missionSuccesPos.z * m_directScl.z);
			m_endPos = m_orgPos;
			m_startScl = m_directScl;
			m_endScl = m_orgScl;
		}
		#endregion
	} // class MissionSuccessDirect : BaseInstance<MissionSuccessDirect>
} // namespace Renvilia
