using UnityEngine;

/// <summary>
/// The goalkeeper ("Porteraso"): back to its place on the line for each attempt, and its reaction
/// when a shot ends. Used by the match and the training scene; reset starts no coroutine, since the
/// training calls it while the keeper is switched off.
/// </summary>
public class GoalKeeper : MonoBehaviour
{
	public Animator anim;
	Vector3 posicionInicial;
	GoalKeeperHorizontalFly vuelo;

	void Awake()
	{
		posicionInicial = transform.position;
		vuelo = GetComponent<GoalKeeperHorizontalFly>();
		if (anim == null) anim = GetComponentInChildren<Animator>();
	}

	public void reset()
	{
		if (vuelo != null) vuelo.Parar();
		transform.position = posicionInicial;
		anim.Play("Idle");
	}

	public void eventShootFinish(bool gol)
	{
		anim.SetTrigger(gol ? "Gol" : "Parada");
	}
}
