/*
 * Plays a random clip from m_aniDatas for a random number of repeats, counted down by EndAni, then
 * picks another. Clips whose name contains "walk" switch BunnyWandering on, and all other clips
 * switch it off.
 */
using UnityEngine;
using System;
using Renvilia;

public class BunnyAnimation : MonoBehaviour
{
	[Serializable]
	public class AniData
	{
		public AnimationClip m_clip;
		public int m_minActiveCount;
		public int m_maxActiveCount;
	}

	// Update is called once per frame
	void Update ()
	{
		if(0 > m_currActiveCount)
		{
			NewAniActive();
		}
	}

	public void EndAni()
	{
		m_currActiveCount--;
	}

	protected void NewAniActive()
	{
		if(null != m_aniDatas && 0 < m_aniDatas.Length)
		{
			int index = UnityEngine.Random.Range(0, m_aniDatas.Length);
			m_activeAni = m_aniDatas[index];
			// The int overload of Random.Range excludes its upper bound, hence the +1. A count of
			// 2 takes three EndAni calls to drop below zero.
			m_currActiveCount = UnityEngine.Random.Range(m_activeAni.m_minActiveCount, m_activeAni.m_maxActiveCount + 1);
			m_ani.Play(m_activeAni.m_clip.name);
			m_bunnyWandering.OnWandering(m_activeAni.m_clip.name.ToLower().Contains("walk"));
		}
	}

	protected AniData m_activeAni;
	/// <summary>
	/// Starting below zero makes the first Update choose a clip.
	/// </summary>
	protected int m_currActiveCount = -1;

	public BunnyWandering m_bunnyWandering;

	public Animation m_ani;
	public AniData[] m_aniDatas;
}
