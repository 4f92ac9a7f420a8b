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
	public void PlaySFX(SoundType tipo)
	{
		if (playSfx) sonidos.Add(tipo.ToString());
	}

	public void PlayBackgroundCrowd(int division)
	{
		sonidos.Add("CROWD_" + division);
	}

	public void PlayGoal(int division)
	{
		if (playSfx) sonidos.Add("GOAL_" + division);
	}
}
