/*
 * Plays named sound effects and keeps the BGM and effect-sound switches in PlayerPrefs. Awake
 * indexes m_clips by name. Start loads both flags, writing 1 on first run so the default on state
 * persists. PlaySound maps a logical name through the DATA field of the "Sound" XML to a clip and
 * ignores unknown names. Update mirrors both flags onto their check objects every frame.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Renvilia
{
	public class SoundManager : BaseManager<SoundManager> 
	{
		
		
        #region Prefs
        protected string m_strPrefKeyBgm = "OnBGM";
        public string PrefKeyBgm
        {
            get
            {
                return m_strPrefKeyBgm;
            }
        }

        protected bool m_onBgm = true;
        public bool IsBGM
        {
            get
            {
                return m_onBgm;
            }
        }

        protected string m_strPrefKeyEffectSound = "OnEffectSound";
        public string PrefKeyEffectSound
        {
            get
            {
                return m_strPrefKeyEffectSound;
            }
        }

        protected bool m_onEffectSound = true;
        public bool IsEffectSound
        {
            get
            {
                return m_onEffectSound;
            }
        }
        #endregion
		
		public AudioClip[] m_clips = new AudioClip[0]; // 소리들.
		Dictionary<string, AudioClip> m_dicClips = new Dictionary<string, AudioClip>(); // <itme_key> : <item_sound>
		
		#region Mono
		protected override void Awake ()
		{
			base.Awake();
			foreach (AudioClip item in m_clips)
			{
				// Dictionary.Add throws if two clips share a name.
				m_dicClips.Add(item.name, item);
			}
		}
		
		void Start ()
		{
			// bgm 사운드 상태 초기화
			if(!PlayerPrefs.HasKey(PrefKeyBgm))
			{
				PlayerPrefs.SetInt(PrefKeyBgm, 1);
			}
			else
			{
				// Any nonzero stored value counts as on.
				m_onBgm = (PlayerPrefs.GetInt(PrefKeyBgm) != 0);
			}
			
			// effect 사운드 상태 초기화
			if(!PlayerPrefs.HasKey(PrefKeyEffectSound))
			{
				PlayerPrefs.SetInt(PrefKeyEffectSound, 1);
			}
			else
			{
				m_onEffectSound = (PlayerPrefs.GetInt(PrefKeyEffectSound) != 0);
			}
		}
		
		void Update()
		{
			OnOffMark();
		}
		#endregion
				
		public void PlaySound(string soundName)
		{
			string itemKey = BaseInstance<XmlManager>.Instance.GetXml("Sound", string.Empty).GetString(soundName, "DATA");
			if (m_dicClips.ContainsKey(itemKey))
			{
				NGUITools.PlaySound(m_dicClips[itemKey]);
			}
		}
				
		public void OnOffBgm()
		{
			m_onBgm = !m_onBgm;
			// The preference is written at once, so the choice survives a restart.
			PlayerPrefs.SetInt(PrefKeyBgm, m_onBgm ? 1 : 0);
		}
		
		public void OnOffEffectSound()
		{
			m_onEffectSound = !m_onEffectSound;
			PlayerPrefs.SetInt(PrefKeyEffectSound, m_onEffectSound ? 1 : 0);
			// Only the effect toggle changes NGUITools.soundVolume; OnOffBgm changes just the flag
			// and its preference.
			NGUITools.soundVolume =  m_onEffectSound ? 1 : 0;
		}

        public GameObject effectCheck;

        public GameObject bgmCheck;
        
        /// <summary>
        /// Called every frame from Update, so the check objects follow the flags however those
        /// flags change.
        /// </summary>
        public void OnOffMark(){

            if ( m_onEffectSound ){
                effectCheck.gameObject.SetActive(true);
            }else if ( !m_onEffectSound ){
                effectCheck.gameObject.SetActive (false );
            }
            
            if ( m_onBgm ){
                bgmCheck.gameObject.SetActive(true);
            }else if ( !m_onBgm ){
                bgmCheck.gameObject.SetActive(false);
            }
        }
	}
}
