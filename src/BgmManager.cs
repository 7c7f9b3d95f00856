/*
 * Plays background music through one AudioSource, picking clips at random. Update keeps music
 * going by starting a new random track whenever the source is silent and not paused.
 * SoundManager.IsBGM gates every start. m_isPaused stops Update from restarting music while a
 * pause is in effect.
 */
using UnityEngine;

public class BgmManager : Renvilia.BaseManager<BgmManager> {
    protected bool m_isPaused = false;
    public AudioSource m_audioSource;
    public AudioClip[] m_audioClips;

    void Update()
    {
        // Whenever nothing is playing or paused and BGM is on, a random track starts, so tracks
        // follow one another.
        if(!m_audioSource.isPlaying && !m_isPaused)
        {
            if(Renvilia.SoundManager.Instance.IsBGM)
                OnBgm(Random.Range(0, m_audioClips.Length));
        }
    }

    /// <summary>
    /// index must be within m_audioClips. Stop clears any current sound before the new clip starts.
    /// </summary>
    public void OnBgm(int index)
    {
		if(!Renvilia.SoundManager.Instance.IsBGM)
			return;

		m_audioSource.Stop();
        m_audioSource.PlayOneShot(m_audioClips[index]);
    }

    public void OnBgmPause()
    {
        m_isPaused = true;
        m_audioSource.Pause();
    }

    /// <summary>
    /// Resumes the paused track when paused, otherwise starts a random one. With BGM off it pauses
    /// instead, which also sets m_isPaused so Update stays quiet.
    /// </summary>
    public void OnBgmPlay()
    {
        if (Renvilia.SoundManager.Instance.IsBGM)
        {
            if (m_isPaused == true)
            {
                m_isPaused = false;
                m_audioSource.UnPause();
            }
            else
                OnBgm(Random.Range(0, m_audioClips.Length));
        }
        else
        {
            OnBgmPause();
        }
    }
}
