using UnityEngine;

namespace Renvilia
{
	/// <summary>
	/// Turns a touch or mouse drag into one of four swipe directions and moves the step machine to
	/// "StepStateUpdate" once per press.
	/// </summary>
	public class ScrollHandler : BaseInstance<ScrollHandler>
	{
		#region member variable
		protected eDir	m_dirResult;
		#endregion
		#region public variable
		public float m_MoveLengthCheck = 30.0f;

		protected Vector3 m_preClickPosition;
		protected bool m_isClicked;

		/// <summary>
		/// 체크하는 콜라이더
		/// </summary>
		public Collider m_collider;
		
		/// <summary>
		/// 스크롤 체크가 끝낫는지 세팅하는 변수
		/// </summary>
		protected bool m_isScrollResult;

		protected int m_dirX;
		protected int m_dirY;
		#endregion
		#region property
		public eDir DirResult
		{
			get { return m_dirResult; }
		}
		/// <summary>
		/// 스크롤에서 입력을 받을수 있는지 확인
		/// </summary>
		public bool IsScrollEnable
		{
			get	{ return m_collider.enabled; }
			set	{ m_collider.enabled = value; }
		}
		/// <summary>
		/// 스크롤 체크가 완료되는지 세팅하는 함수
		/// </summary>
		public bool IsScrollResult
		{
			get { return m_isScrollResult; }
			set { m_isScrollResult = value; }
		}
		public int DirX { get { return m_dirX; } }
		public int DirY	{ get { return m_dirY; } }
		#endregion
		#region method
		protected override void Awake ()
		{
			base.Awake ();
		}
		#endregion
		#region callback function
		// Press, Drag 는 화면터치를 이용한 스와이프 조작
		void OnPress(bool isPressed)
		{
			// A press starts tracking; its release clears the state so another swipe can be read.
			if(true == isPressed)
			{
				if(true == BaseInstance<EventCountManager>.Instance.IsEvent())
					return;

				if(false == m_collider.enabled)
					return;

				m_isClicked = true;
				m_preClickPosition = Input.mousePosition;

			}
			else
			{
				m_isClicked = false;
				m_isScrollResult = false;
				m_dirResult = eDir.NONE;
			}
		}
		void OnDrag()
		{
			if(m_isScrollResult)
				return;

			if(false == m_isClicked)
				return;

			if(InstanceAvatar.Get<EventCountManager>().IsEvent())
				return;

			if(false == m_collider.enabled)
				return;

			// Only the swipe's total length is checked against the threshold, so the direction is
			// chosen by the signs of x and y alone, not by which axis is larger.
			var swipe = Input.mousePosition - m_preClickPosition;
			float swipeLength = swipe.magnitude;

			if(swipeLength >= m_MoveLengthCheck)
			{
				m_dirX = 0;
				m_dirY = 0;
				m_dirResult = eDir.NONE;

				// A swipe with zero or negative x and y counts as DOWN; negative x with positive y
				// counts as LEFT.
				if(0 >= swipe.x)	// 좌, 하
				{
					if(0 >= swipe.y)	// 하
					{
						m_dirY = -1;
						m_dirResult = eDir.DOWN;
					}
					else	// 좌
					{
						m_dirX = -1;
						m_dirResult = eDir.LEFT;
					}
				}
				else				// 우, 상
				{
					// Positive x with zero or negative y counts as RIGHT; only positive x and
					// positive y counts as UP.
					if(0 >= swipe.y) // 우
					{
						m_dirX = 1;
						m_dirResult = eDir.RIGHT;
					}
					else			// 상
					{
						m_dirY = 1;
						m_dirResult = eDir.UP;
					}
				}
				// Latching the result makes later drag calls in the same press return early, so
				// one press yields at most one move.
				m_isScrollResult = true;
				InstanceAvatar.Get<StepManager>().SetNextStep("StepStateUpdate");
			}
		}
		#endregion
	} // class ScrollHandler
} // namespace Renvilia
