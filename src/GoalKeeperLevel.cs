using UnityEngine;

/// <summary>
/// Keeper skill: level 0 (division 3) to 2 (division 1). It sets how soon the keeper reacts to a
/// shot and how fast it moves across the goal.
/// </summary>
public class GoalKeeperLevel : MonoBehaviour
{
	public int level;
	// Metres per second across the goal, and seconds before moving, per level.
	public float[] velocidades = { 2f, 2.6f, 3.2f };
	public float[] reacciones = { 0.35f, 0.25f, 0.15f };

	public void setLevel(int nuevo)
	{
		level = Mathf.Clamp(nuevo, 0, velocidades.Length - 1);
	}

	public float Velocidad()
	{
		return velocidades[level];
	}

	public float Reaccion()
	{
		return reacciones[level];
	}
}
