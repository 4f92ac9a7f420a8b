using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Music and sound effects, kept across scenes (object "Audio manager"). There is no sound device
/// here, so what would be heard is recorded: the current music clip and its volume, and every
/// effect played, by clip name.
/// </summary>
public class AudioManager : Singleton<AudioManager>
{
	public AudioClip effectBoton;
	public AudioClip effectAtras;
	public AudioClip effectFichaje;

	public float MusicVolume = 1f;
	public bool EffectSoundMuted;

	// The music now playing (null when stopped), the seconds of its fade-in, and the effects played.
	public AudioClip musicaActual;
	public float fundidoMusica;
	public List<string> efectosReproducidos = new List<string>();

	public void PlaySoundEffect(AudioClip clip)
	{
		if (clip == null || EffectSoundMuted)
			return;
		efectosReproducidos.Add(clip.name);
	}

	/// <summary>Switches the music at once.</summary>
	public void PlayMusic(AudioClip clip)
	{
		PlayMusic(clip, 0f);
	}

	/// <summary>Switches the music, fading the new clip in over "fundido" seconds; a null clip is silence.</summary>
	public void PlayMusic(AudioClip clip, float fundido)
	{
		musicaActual = clip;
		fundidoMusica = fundido;
	}

	public void StopMusic()
	{
		musicaActual = null;
	}
}
