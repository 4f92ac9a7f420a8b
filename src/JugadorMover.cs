using System.Collections;
using UnityEngine;

/// <summary>
/// The player on the pitch ("PlayerNoDebug"): placed behind the ball for each play, he makes the
/// move the swipe chose (a pass, or a run right or left with the ball and then the shot), and
/// celebrates a goal in the celebration view.
/// </summary>
public class JugadorMover : MonoBehaviour
{
	public enum TipoMovimiento
	{
		PASE,
		JUGADA_DER,
		JUGADA_IZQ
	}

	public GameObject celebracion;
	public Animator jugadorAnim;
	public float distanciaBalon = 0.7f;
	// The run of an open-play move: sideways and toward goal, in metres, over duracionCarrera s.
	public float carreraLateral = 2.5f;
	public float carreraFrontal = 1.5f;
	public float duracionCarrera = 0.6f;
	public float velocidadCelebracion = 3f;
	public float duracionCelebracion = 3f;

	TipoMovimiento tipoTiro = TipoMovimiento.PASE;

	void Awake()
	{
		if (jugadorAnim == null) jugadorAnim = GetComponentInChildren<Animator>();
	}

	public TipoMovimiento GetTipoTiro()
	{
		return tipoTiro;
	}

	/// <summary>Stands behind the ball, facing the goal.</summary>
	public void Colocar(Vector3 balon, Vector3 porteria)
	{
		StopAllCoroutines();
		Vector3 dir = porteria - balon;
		dir.y = 0f;
		dir.Normalize();
		Vector3 pos = balon - dir * distanciaBalon;
		pos.y = 0f;
		transform.position = pos;
		transform.LookAt(new Vector3(porteria.x, 0f, porteria.z));
	}

	/// <summary>The move chosen by the swipe: objetivo is the aim on the goal line for a shot.</summary>
	public void Jugar(TipoMovimiento tipo, Vector3 objetivo, float potencia, GameObject receptor)
	{
		tipoTiro = tipo;
		if (tipo == TipoMovimiento.PASE)
		{
			jugadorAnim.SetTrigger("Pase");
			con.sim.GetDisparo().Pasar(receptor);
		}
		else
		{
			StartCoroutine(Carrera(tipo, objetivo, potencia));
		}
	}

	IEnumerator Carrera(TipoMovimiento tipo, Vector3 objetivo, float potencia)
	{
		Pelota pelota = con.sim.GetDisparo();
		pelota.Conducir();
		Vector3 inicio = transform.position;
		Vector3 balon = pelota.transform.position - inicio;
		// Set pieces are a run-up on the spot; open play beats the marker to one side.
		Vector3 desplazamiento = Vector3.zero;
		if (pelota.tipoJugada == Pelota.TipoJugada.Abierta)
		{
			desplazamiento = (tipo == TipoMovimiento.JUGADA_DER ? Vector3.right : Vector3.left) * carreraLateral + Vector3.forward * carreraFrontal;
		}
		jugadorAnim.SetBool("CorrerDesmarque", true);
		float t = 0f;
		while (t < duracionCarrera)
		{
			t += Time.deltaTime;
			transform.position = Vector3.Lerp(inicio, inicio + desplazamiento, t / duracionCarrera);
			pelota.transform.position = transform.position + balon;
			yield return null;
		}
		jugadorAnim.SetBool("CorrerDesmarque", false);
		jugadorAnim.SetTrigger("Chutar");
		pelota.Chutar(objetivo, potencia);
	}

	/// <summary>Goal: the celebration view replaces the match camera and the player runs off.</summary>
	public void StartCelebrationTime()
	{
		StopAllCoroutines();
		celebracion.SetActive(true);
		GameObject.Find("Camera").GetComponentInChildren<Camera>().enabled = false;
		jugadorAnim.SetTrigger("Celebracion" + Random.Range(1, 6));
		StartCoroutine(Celebracion());
	}

	IEnumerator Celebracion()
	{
		Vector3 dir = new Vector3(transform.position.x >= 0f ? 1f : -1f, 0f, 0.5f).normalized;
		float t = 0f;
		while (t < duracionCelebracion)
		{
			t += Time.deltaTime;
			transform.position += dir * velocidadCelebracion * Time.deltaTime;
			yield return null;
		}
	}

	public void StopCoroutinesDeEsteScript()
	{
		StopAllCoroutines();
	}
}
