using UnityEngine;
using System.Collections;

/// <summary>
/// The training ball. It is placed for the drill (4 the penalty spot of the power drill, 3 the side spot of the
/// precision drill), waits for EnableGesture and is then kicked once by the swipe that ShootGestureListenerEntreno
/// reads. The swipe's direction aims the kick, its length the height at the goal line; fuerza gives the speed and
/// rangoPrecision a random aim error of up to that many degrees either way. Every kick is an attempt
/// (EntrenosManager.Chutado) and brings the next one through EntrenosManager.Respawn. In the precision drill the
/// ball rolls along the ground and a teammate it reaches counts a pass; a shot sends the keeper diving toward where
/// it will cross the goal line, and a keeper it hits stops it.
/// </summary>
public class PelotaEntreno : MonoBehaviour
{
	public float fuerza;
	public float rangoPrecision;
	public Animator jugadorAnim;
	public EntrenosManager manager;
	public ColocarAtacantesEntreno companeros;
	// The keeper's dive toward where the shot crosses the goal line (power drill).
	public GoalKeeperHorizontalFly vuelo;

	public Vector3 posicionPenalti = new Vector3(0f, 0.11f, 0f);
	public Vector3 posicionLado = new Vector3(-12f, 0.11f, 4f);
	// z of the goal line; the kick is aimed to cross it at the swipe's height.
	public float lineaPorteria = 11f;
	// The ball's speed is fuerza times this (Potencia 30 gives fuerza 60 and 15 m/s).
	public float factorVelocidad = 0.25f;
	// A swipe of the whole screen height lifts the shot to this height at the goal line.
	public float alturaMaxima = 4f;
	// Shorter swipes (in pixels, upwards) are not kicks.
	public float gestoMinimo = 50f;
	// Seconds from the kick to the next attempt.
	public float tiempoRespawn = 2f;

	bool gestoActivo;
	bool parada;

	public void ColocarBalonEnCampo(int tipo)
	{
		Rigidbody rb = GetComponent<Rigidbody>();
		rb.isKinematic = true;
		rb.useGravity = false;
		rb.velocity = Vector3.zero;
		transform.position = tipo == 4 ? posicionPenalti : posicionLado;
		// A placed ball waits for EnableGesture (Empezar, Respawn).
		gestoActivo = false;
		parada = false;
	}

	public void EnableGesture()
	{
		gestoActivo = true;
	}

	/// <summary>
	/// The swipe from inicio to fin (screen pixels, y up).
	/// </summary>
	public void Chutar(Vector2 inicio, Vector2 fin)
	{
		Vector2 gesto = fin - inicio;
		if (!gestoActivo || gesto.y < gestoMinimo)
			return;
		gestoActivo = false;

		float angulo = Mathf.Atan2(gesto.x, gesto.y) * Mathf.Rad2Deg + Random.Range(-rangoPrecision, rangoPrecision);
		Vector3 direccion = new Vector3(Mathf.Sin(angulo * Mathf.Deg2Rad), 0f, Mathf.Cos(angulo * Mathf.Deg2Rad));
		float velocidad = fuerza * factorVelocidad;
		Vector3 v = direccion * velocidad;

		Rigidbody rb = GetComponent<Rigidbody>();
		if (GameManager.Instance.entrPrecision)
		{
			// A pass rolls along the ground.
			rb.useGravity = false;
		}
		else
		{
			// Upwards speed so that, under gravity, the ball crosses the goal line at the aimed height.
			float altura = Mathf.Min(gesto.y / Screen.height, 1f) * alturaMaxima;
			// (A sideways kick that hardly nears the line is lifted as if it took 2 s.)
			float t = Mathf.Min((lineaPorteria - transform.position.z) / Mathf.Max(v.z, 0.01f), 2f);
			float g = -Physics.gravity.y;
			v.y = (altura - transform.position.y) / t + 0.5f * g * t;
			rb.useGravity = true;
			vuelo.Volar(transform.position + new Vector3(v.x * t, altura - transform.position.y, v.z * t));
		}
		rb.isKinematic = false;
		rb.velocity = v;

		jugadorAnim.SetTrigger("ChutarEntreno");
		manager.Chutado();
		manager.StartCoroutine(manager.Respawn(tiempoRespawn));
	}

	void OnTriggerEnter(Collider other)
	{
		// A teammate reached by the pass takes the ball: one pass for this attempt.
		if (parada || !GameManager.Instance.entrPrecision) return;
		if (System.Array.IndexOf(companeros.companeros, other.gameObject) >= 0)
		{
			Parar();
			manager.Pase();
		}
	}

	void OnCollisionEnter(Collision col)
	{
		// The keeper stops the shot before it reaches the goal.
		if (!parada && col.gameObject.GetComponent<GoalKeeper>() != null)
			Parar();
	}

	void Parar()
	{
		parada = true;
		Rigidbody rb = GetComponent<Rigidbody>();
		rb.velocity = Vector3.zero;
		rb.isKinematic = true;
	}
}
