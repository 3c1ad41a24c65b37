using UnityEngine;

/// <summary>
/// Kept across scenes with the sound controller. Plays one music source at a time at the music
/// volume; m_SoundVolume is what SoundController gives its sources.
/// </summary>
public class AudioManager : MonoBehaviour {
	public static AudioManager m_pIns = null;

	public float m_MusicVolume = 0.5f;
	public float m_SoundVolume = 0.5f;
	private AudioSource m_MusicSource = null;
	private bool m_bMute = false;

	void Awake()
	{
		m_pIns = this;
	}

	public void UpdateMusicVolume(float volume)
	{
		m_MusicVolume = volume;
		if (m_MusicSource != null)
		{
			m_MusicSource.volume = m_MusicVolume;
		}
	}

	/// <summary>
	/// Stops the music playing before and plays source in its place.
	/// </summary>
	public void SetSourceAndPlay(AudioSource source, bool loop)
	{
		if (m_MusicSource != null && m_MusicSource != source)
		{
			m_MusicSource.Stop();
		}
		m_MusicSource = source;
		m_MusicSource.volume = m_MusicVolume;
		m_MusicSource.loop = loop;
		m_MusicSource.mute = m_bMute;
		m_MusicSource.Play();
	}

	public void SetMute(bool mute)
	{
		m_bMute = mute;
		if (m_MusicSource != null)
		{
			m_MusicSource.mute = mute;
		}
	}
}
