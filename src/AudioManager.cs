using UnityEngine;

/// <summary>
/// Music and sound effects, kept across scenes (object "Audio manager"). There is no sound device
/// here: an effect is not played, and the music is recorded as the clip now playing.
/// </summary>
public class AudioManager : Singleton<AudioManager>
{
	public AudioClip effectBoton;
	public AudioClip effectAtras;
	public AudioClip effectFichaje;

	public float MusicVolume = 1f;
	public bool EffectSoundMuted;

	// The music now playing (null when stopped).
	public AudioClip musicaActual;

	/// <summary>Nothing to play an effect on (no sound device).</summary>
	public void PlaySoundEffect(AudioClip clip)
	{
	}

	/// <summary>Switches the music at once.</summary>
	public void PlayMusic(AudioClip clip)
	{
		PlayMusic(clip, 0f);
	}

	/// <summary>Switches the music (the fade-in over "fundido" seconds is not heard here); a null clip is silence.</summary>
	public void PlayMusic(AudioClip clip, float fundido)
	{
		musicaActual = clip;
	}

	public void StopMusic()
	{
		musicaActual = null;
	}
}
