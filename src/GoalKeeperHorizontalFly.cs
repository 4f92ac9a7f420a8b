using UnityEngine;

/// <summary>
/// The keeper's dive along the goal line: after its reaction time it moves toward the point where
/// the shot will cross the line, at the speed its GoalKeeperLevel gives, never beyond maxX from its
/// start. The keeper's own collider then meets the ball, or not.
/// </summary>
public class GoalKeeperHorizontalFly : MonoBehaviour
{
	public float maxX = 3.2f;
	GoalKeeperLevel nivel;
	bool volando;
	float espera;
	float destinoX;
	float inicioX;

	void Awake()
	{
		nivel = GetComponent<GoalKeeperLevel>();
		inicioX = transform.position.x;
	}

	/// <summary>Starts the dive toward punto (where the ball crosses the goal line).</summary>
	public void Volar(Vector3 punto)
	{
		destinoX = Mathf.Clamp(punto.x, inicioX - maxX, inicioX + maxX);
		espera = nivel.Reaccion();
		volando = true;
	}

	public void Parar()
	{
		volando = false;
	}

	public void finishShoot(bool gol)
	{
		volando = false;
	}

	void FixedUpdate()
	{
		if (!volando) return;
		if (espera > 0f)
		{
			espera -= Time.fixedDeltaTime;
			return;
		}
		Vector3 pos = transform.position;
		pos.x = Mathf.MoveTowards(pos.x, destinoX, nivel.Velocidad() * Time.fixedDeltaTime);
		transform.position = pos;
		if (pos.x == destinoX) volando = false;
	}
}
