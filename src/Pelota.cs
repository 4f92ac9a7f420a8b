using System.Collections;
using UnityEngine;

/// <summary>
/// The match ball ("BallGuapa", tag "Ball", with a Rigidbody). It is placed at the spot or set piece
/// MatchSimulation asks for, kicked with fuerza and an aim error within rangoPrecision, and then
/// moves under plain physics; what it meets decides the play: the goal detector a goal, the
/// receiver a pass, the keeper or the wall a save, the field's edge (or stopping dead) a miss.
/// Defenders' legs end the play themselves (PiernasDefensas).
/// </summary>
public class Pelota : MonoBehaviour
{
	public enum TipoJugada { Abierta, Corner, Falta, Penalty }
	public enum Estado { Parada, Colocada, Conducida, Tiro, Pase, Resuelta }

	public float fuerza = 76f;
	public float rangoPrecision;
	// Metres of aim error at the goal line per point of rangoPrecision.
	public float errorPorPunto = 0.1f;
	public float radio = 0.11f;
	// Open-play spots by number (index 0 unused); 3 is where the ball rests between plays.
	public Vector3[] posiciones;
	public Vector3 posicionCorner;
	public Vector3 posicionFalta;
	public Vector3 posicionPenalty;
	// Centre of the goal mouth on the goal line, at ground level.
	public Vector3 centroPorteria;
	public Collider detectorGol;
	public Collider limitesCampo;
	public LogicaBarrera barrera;
	public float velocidadPase = 16f;
	public float velocidadTiroCompanero = 20f;
	// A receiver closer than this to the goal shoots at once, so the pass may become an assist.
	public float distanciaAsistencia = 14f;
	public float rozamiento = 0.6f;
	public float tiempoMaximo = 6f;

	public TipoJugada tipoJugada;
	public Estado estado;

	Rigidbody rb;
	BallTarget ballTarget;
	GameObject receptor;
	float tiempoVuelo;

	void Awake()
	{
		rb = GetComponent<Rigidbody>();
	}

	void Start()
	{
		ballTarget = GameObject.Find("Ball_intersection").GetComponent<BallTarget>();
	}

	public void PelotaKinematic()
	{
		StopAllCoroutines();
		rb.velocity = Vector3.zero;
		rb.isKinematic = true;
		estado = Estado.Parada;
	}

	public void ColocarBalonEnCampo(int pos)
	{
		Colocar(posiciones[pos], TipoJugada.Abierta);
	}

	public void ColocarParaCorner()
	{
		Colocar(posicionCorner, TipoJugada.Corner);
	}

	public void ColocarParaFalta()
	{
		Colocar(posicionFalta, TipoJugada.Falta);
	}

	public void ColocarParaPenalty()
	{
		Colocar(posicionPenalty, TipoJugada.Penalty);
	}

	/// <summary>
	/// The ball waits at pos for the player's move. Defenders still chasing the last ball stop.
	/// </summary>
	void Colocar(Vector3 pos, TipoJugada tipo)
	{
		PelotaKinematic();
		pos.y = radio;
		transform.position = pos;
		tipoJugada = tipo;
		estado = Estado.Colocada;
		con.sim.posInicioJugada = pos;
		con.sim.jugadores.StopDefensas();
	}

	/// <summary>After the goal sequence: the ball back at the rest spot, still.</summary>
	public void Respawn()
	{
		StopAllCoroutines();
		rb.velocity = Vector3.zero;
		Vector3 pos = posiciones[3];
		pos.y = radio;
		transform.position = pos;
		estado = Estado.Parada;
	}

	/// <summary>A defender's legs took the ball: the run and any flight stop, the ball drops back.</summary>
	public void RemoveMovimiento()
	{
		StopAllCoroutines();
		con.sim.jugadorMover.StopCoroutinesDeEsteScript();
		rb.velocity = new Vector3(-rb.velocity.x, 0f, -rb.velocity.z) * 0.2f;
		estado = Estado.Resuelta;
	}

	/// <summary>The player runs with the ball at his feet; it is carried, not kicked.</summary>
	public void Conducir()
	{
		estado = Estado.Conducida;
	}

	/// <summary>
	/// The shot toward objetivo (a point on the goal line), potencia 0..1 from the swipe. The aim
	/// error is drawn within rangoPrecision.
	/// </summary>
	public void Chutar(Vector3 objetivo, float potencia)
	{
		objetivo.x += Random.Range(-rangoPrecision, rangoPrecision) * errorPorPunto;
		objetivo.y = Mathf.Max(radio, objetivo.y + Random.Range(-rangoPrecision, rangoPrecision) * errorPorPunto * 0.5f);
		Lanzar(objetivo, fuerza / 4f * Mathf.Lerp(0.75f, 1f, potencia));
	}

	/// <summary>A pass to a teammate: along the ground, or lofted when he is far.</summary>
	public void Pasar(GameObject companero)
	{
		receptor = companero;
		Vector3 destino = companero.transform.position;
		Vector3 plano = destino - transform.position;
		plano.y = 0f;
		rb.isKinematic = false;
		if (plano.magnitude > 15f)
		{
			destino.y = 1f;
			rb.velocity = VelocidadHacia(destino, velocidadPase);
		}
		else
		{
			rb.velocity = plano.normalized * velocidadPase;
		}
		tiempoVuelo = 0f;
		estado = Estado.Pase;
		con.sim.chutado = true;
		con.sim.jugadores.StopDelanteros();
	}

	void Lanzar(Vector3 objetivo, float velocidad)
	{
		rb.isKinematic = false;
		rb.velocity = VelocidadHacia(objetivo, velocidad);
		tiempoVuelo = 0f;
		estado = Estado.Tiro;
		con.sim.chutado = true;
		ballTarget.Marcar(objetivo);
		if (tipoJugada == TipoJugada.Falta)
		{
			barrera.PlayerShot();
		}
	}

	/// <summary>The launch velocity that reaches destino under gravity at this ground speed.</summary>
	Vector3 VelocidadHacia(Vector3 destino, float velocidadSuelo)
	{
		Vector3 d = destino - transform.position;
		Vector3 plano = new Vector3(d.x, 0f, d.z);
		float t = Mathf.Max(plano.magnitude / velocidadSuelo, 0.05f);
		Vector3 v = plano / t;
		v.y = d.y / t - 0.5f * Physics.gravity.y * t;
		return v;
	}

	void FixedUpdate()
	{
		if (rb.isKinematic) return;
		// The ground: the ball bounces and rolls on it instead of falling through.
		Vector3 p = transform.position;
		Vector3 v = rb.velocity;
		bool suelo = p.y <= radio && v.y <= 0f;
		if (suelo)
		{
			p.y = radio;
			v.y = v.y < -1.5f ? -v.y * 0.5f : 0f;
			float freno = Mathf.Max(0f, 1f - rozamiento * Time.fixedDeltaTime);
			v.x *= freno;
			v.z *= freno;
			transform.position = p;
			rb.velocity = v;
		}
		if (estado != Estado.Tiro && estado != Estado.Pase) return;
		tiempoVuelo += Time.fixedDeltaTime;
		if (estado == Estado.Pase)
		{
			Vector3 hasta = receptor.transform.position - p;
			hasta.y = 0f;
			if (hasta.magnitude < 1f && p.y < 2.5f)
			{
				Recibir();
				return;
			}
		}
		if ((suelo && new Vector2(v.x, v.z).magnitude < 0.5f) || tiempoVuelo > tiempoMaximo)
		{
			Fin();
		}
	}

	/// <summary>
	/// The receiver has the ball, kinematic (no collision with defenders' legs). Near the goal he
	/// shoots at once (PaseAsis: a goal makes it an assist); elsewhere the pass is simply completed.
	/// </summary>
	void Recibir()
	{
		PelotaKinematic();
		Vector3 pos = receptor.transform.position;
		pos.y = radio;
		transform.position = pos;
		Vector3 aPorteria = centroPorteria - pos;
		aPorteria.y = 0f;
		if (aPorteria.magnitude < distanciaAsistencia)
		{
			estado = Estado.Conducida;
			con.sim.PaseAsis();
			StartCoroutine(TiroCompanero());
		}
		else
		{
			estado = Estado.Resuelta;
			con.sim.LlamarPase(1f);
		}
	}

	IEnumerator TiroCompanero()
	{
		yield return new WaitForSeconds(0.3f);
		Vector3 objetivo = centroPorteria + new Vector3(Random.Range(-4.2f, 4.2f), Random.Range(0.3f, 2.1f), 0f);
		Lanzar(objetivo, velocidadTiroCompanero);
	}

	void Gol()
	{
		estado = Estado.Resuelta;
		con.sim.goal = true;
		if (con.sim.jugadorLocal)
		{
			con.sim.team1Gol++;
		}
		else
		{
			con.sim.team2Gol++;
		}
		if (con.sim.animateCloth)
		{
			con.sim.ActivateCloth();
		}
		con.sim.LlamarGoal(10f);
	}

	void Fin()
	{
		estado = Estado.Resuelta;
		con.sim.LlamarFin(1f);
	}

	void OnTriggerEnter(Collider col)
	{
		if (col == detectorGol && estado == Estado.Tiro && !con.sim.goal)
		{
			Gol();
		}
	}

	void OnTriggerExit(Collider col)
	{
		if (col == limitesCampo && (estado == Estado.Tiro || estado == Estado.Pase))
		{
			Fin();
		}
	}

	/// <summary>The keeper or the wall stops the ball: it bounces back and the play is lost.</summary>
	void OnCollisionEnter(Collision col)
	{
		if (estado != Estado.Tiro && estado != Estado.Pase) return;
		if (col.gameObject.GetComponent<PiernasDefensas>() != null) return;
		Vector3 v = rb.velocity;
		Vector3 n = col.contacts[0].normal;
		rb.velocity = (v - 2f * Vector3.Dot(v, n) * n) * 0.3f;
		Fin();
	}
}
