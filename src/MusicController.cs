/*
 * Plays background music through AudioManager: the AudioSource on this object at start, or an
 * m_audioSource entry picked by PlayMusicByIndex.
 */
using UnityEngine;

public class MusicController : MonoBehaviour {
	public AudioSource[] m_audioSource;
	public bool m_bNeedLoop = true;
	// Use this for initialization
	void Start () {
	PlayOriginalMusic();
	}
	
	//MusicIndex is the index number between [1,MAXNUM]
	public void PlayMusicByIndex(int MusicIndex){
		// The index is 1-based; 0 or a value above the array length throws before the null check.
		if( m_audioSource[MusicIndex-1] != null && AudioManager.m_pIns != null){
			AudioManager.m_pIns.SetSourceAndPlay(m_audioSource[MusicIndex-1],m_bNeedLoop);
		}
	}
	public void PlayOriginalMusic(){
		AudioSource audio = gameObject.GetComponent(typeof(AudioSource)) as AudioSource;
		if(audio != null && AudioManager.m_pIns != null){
			AudioManager.m_pIns.SetSourceAndPlay(audio,m_bNeedLoop);
		}
	}
}
