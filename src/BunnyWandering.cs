/*
 * Moves a bunny in a straight line at m_moveLength units per second, picking a new random
 * direction whenever the next step would leave BunnyRound's area. BunnyAnimation switches it on
 * and off through OnWandering.
 */
using UnityEngine;
using Renvilia;

public class BunnyWandering : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		SetDir();
	}
	
	// Update is called once per frame
	void Update ()
	{
		SetPos();
	}

	protected void SetDir()
	{
		m_dir = new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), 0f).normalized;
	}

	protected void SetPos()
	{
		Vector3 currPos = transform.localPosition;
		Vector3 newPos = currPos + (m_dir * (m_moveLength * Time.deltaTime));
		// A blocked step is not taken and only the direction changes, so the bunny stays put that
		// frame.
		if(BaseInstance<BunnyRound>.Instance.IsInner(newPos))
		{
			transform.localPosition = newPos;

			if(null != m_objBunny)
			{
				// Flips facing by y rotation: 180 when heading right, 0 when heading left,
				// unchanged for a purely vertical heading.
				if(0f < m_dir.x)
				{
					Vector3 angle = m_objBunny.transform.localEulerAngles;
					angle.y = 180f;
					m_objBunny.transform.localEulerAngles = angle;
				}
				else	if(0f > m_dir.x)
				{
					Vector3 angle = m_objBunny.transform.localEulerAngles;
					angle.y = 0f;
					m_objBunny.transform.localEulerAngles = angle;
				}
			}
		}
		else
		{
			SetDir();
		}
	}

	public void OnWandering(bool active)
	{
		enabled = active;
	}

	protected Vector3 m_dir;
	public float m_moveLength = 100f;
	public GameObject m_objBunny;
}
