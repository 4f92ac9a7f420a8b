using UnityEngine;

/// <summary>
/// Static access point of the match scene: the scene's MatchSimulation and SFXManager. Each is taken
/// from the scene the first time it is asked for (and again once the scene that held it is gone), so
/// it is there before MatchSimulation.Start reads it, whatever the order of the scene's Awakes.
/// </summary>
public static class con
{
	static MatchSimulation _sim;
	static SFXManager _sfx;

	public static MatchSimulation sim
	{
		get { if (_sim == null) _sim = Object.FindObjectOfType<MatchSimulation>(); return _sim; }
	}

	public static SFXManager sfx
	{
		get { if (_sfx == null) _sfx = Object.FindObjectOfType<SFXManager>(); return _sfx; }
	}
}
