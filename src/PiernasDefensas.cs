/*
 * When the ball touches a defender's legs, the play ends. Attackers and defenders stop, the shot
 * flag clears, the end is called after 1 second and the ball stops.
 */
using UnityEngine;

public class PiernasDefensas : MonoBehaviour 
{
	Defensa defensa;

	void OnCollisionEnter(Collision col)
	{
		if (!con.sim.goal && col.gameObject.tag == "Ball")
		{
			con.sim.jugadores.StopDelanteros();
			con.sim.jugadores.StopDefensas();
			con.sim.chutado = false;
			con.sim.LlamarFin(1f);
			col.gameObject.GetComponent<Pelota>().RemoveMovimiento();
			defensa.mover = false;
		}
    }

	// Use this for initialization
	void Start () 
	{
		defensa = GetComponentInParent<Defensa>();
	}

}
