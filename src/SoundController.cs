/*
 * Plays short sound effects, chosen by clip name, over the pool of AudioSource components on this
 * object, which other code reaches through the static m_pIns.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {
	public static SoundController m_pIns = null;
	public AudioClip[] m_SoundArray;
	private AudioSource[] m_SoundSources;
	private int m_LastSoundUsePlayerIndex = -1;
	// Use this for initialization
	void Start () {
		m_SoundSources = gameObject.GetComponents<AudioSource>();
	}
	
	void Awake(){
		m_pIns = this;
	}
	// Update is called once per frame
	void Update () {
	
	}
	// Sounds should be played by this one
	public void PlaySoundByName(string SoundName){
		AudioClip soundClip = null;
		for(int i = 0; i < m_SoundArray.Length ; ++i){
			// There is no break, so with duplicate names the last matching clip is used.
			if(m_SoundArray[i].name == SoundName){
				soundClip = m_SoundArray[i];
			}
		}
		if(null == soundClip){
			return;
		}
		// A source already playing this clip is restarted, so repeated triggers do not stack;
		// otherwise the next loop takes the first idle source, and if every source is busy the
		// sound is dropped.
		for(int j = 0 ; j < m_SoundSources.Length ; ++j){
			if(m_SoundSources[j].isPlaying && m_SoundSources[j].clip.name == SoundName){
				if(AudioManager.m_pIns != null){
					m_SoundSources[j].volume = AudioManager.m_pIns.m_SoundVolume;
				}
				m_SoundSources[j].clip = soundClip;
				m_SoundSources[j].Play();
				m_LastSoundUsePlayerIndex = j;
				return;
			}
		}
		for(int j = 0 ; j < m_SoundSources.Length ; ++j){
			if(m_SoundSources[j].isPlaying){
				continue;
			}else{
				if(AudioManager.m_pIns != null){
					m_SoundSources[j].volume = AudioManager.m_pIns.m_SoundVolume;
				}
				m_SoundSources[j].clip = soundClip;
				m_SoundSources[j].Play();
				m_LastSoundUsePlayerIndex = j;
				return;
			}
		}
	}
}
