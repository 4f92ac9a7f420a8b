using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Match sound effects. Here the sounds are recorded in order, not played: each call that would play
/// one adds its name to sonidos. playSfx mutes the effects, as the audio settings ask.
/// </summary>
public class SFXManager : MonoBehaviour
{
	public enum SoundType
	{
		BEGIN_MATCH,
		WHISTLE_PLAY,
		END_MATCH
	}

	public bool playSfx = true;
	public List<string> sonidos = new List<string>();
	// The crowd ambience of the division being played, looping under the match.
	public string ambiente;

	void Awake()
	{
		con.sfx = this;
	}

	public void PlaySFX(SoundType tipo)
	{
		if (playSfx) sonidos.Add(tipo.ToString());
	}

	public void PlayBackgroundCrowd(int division)
	{
		ambiente = "CROWD_" + division;
		sonidos.Add(ambiente);
	}

	public void PlayGoal(int division)
	{
		if (playSfx) sonidos.Add("GOAL_" + division);
	}
}
