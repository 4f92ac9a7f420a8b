using UnityEngine;

/// <summary>
/// The match swipe ("ShootGestureListener"). Once a play is offered (the ball waiting at its spot),
/// one swipe makes the move: upward, a run to the side it leans and a shot whose aim follows its
/// angle and whose height and power grow with its length; sideways or down, a pass to the teammate
/// lying that way. A corner is always a cross, a free kick or penalty always a shot. A tap does
/// nothing. Until the match tutorial enables it, the kick gesture is off.
/// </summary>
public class ShootGestureListener : MonoBehaviour
{
	public bool kickGesture = true;
	public float swipeMinimo = 80f;
	// Metres across the goal line per unit of the swipe's sideways-to-upward ratio.
	public float escalaApuntado = 9f;
	// Swipe length (screen pixels) of full power, and the aim height it gives from 300 px on.
	public float largoPotenciaMax = 1200f;
	public float alturaMinima = 0.2f;
	public float alturaPorPixel = 2.8f / 1100f;

	Vector2 inicio;
	bool arrastrando;
	bool panelMostrado;

	void Start()
	{
		kickGesture = GameManager.Instance.GamePersistentData.Tutorial;
	}

	public void EnableKickGesture()
	{
		kickGesture = true;
	}

	void Update()
	{
		MatchSimulation sim = con.sim;
		Pelota pelota = sim.GetDisparo();
		if (!sim.jugadaActiva || pelota.estado != Pelota.Estado.Colocada)
		{
			arrastrando = false;
			panelMostrado = false;
			return;
		}
		if (!panelMostrado)
		{
			sim.uiShot.ShowPanel();
			panelMostrado = true;
		}
		if (!kickGesture || Input.touchCount == 0) return;
		Touch toque = Input.GetTouch(0);
		if (toque.phase == TouchPhase.Began)
		{
			inicio = toque.position;
			arrastrando = true;
		}
		else if (arrastrando && toque.phase == TouchPhase.Ended)
		{
			arrastrando = false;
			Gesto(toque.position - inicio);
		}
		else if (arrastrando)
		{
			sim.uiShot.SetFuerza((toque.position - inicio).magnitude / largoPotenciaMax);
		}
	}

	void Gesto(Vector2 d)
	{
		if (d.magnitude < swipeMinimo) return;
		MatchSimulation sim = con.sim;
		Pelota pelota = sim.GetDisparo();
		float potencia = Mathf.Clamp01(d.magnitude / largoPotenciaMax);
		bool tiro;
		switch (pelota.tipoJugada)
		{
			case Pelota.TipoJugada.Corner: tiro = false; break;
			case Pelota.TipoJugada.Abierta: tiro = d.y > Mathf.Abs(d.x); break;
			default: tiro = true; break;
		}
		if (!tiro)
		{
			GameObject receptor = Receptor(d, pelota.transform.position);
			sim.jugadorMover.Jugar(JugadorMover.TipoMovimiento.PASE, receptor.transform.position, potencia, receptor);
			return;
		}
		float lado = Mathf.Clamp(d.x / Mathf.Max(d.y, 1f), -2f, 2f);
		float altura = alturaMinima + Mathf.Max(0f, d.magnitude - 300f) * alturaPorPixel;
		Vector3 objetivo = pelota.centroPorteria + new Vector3(lado * escalaApuntado, altura, 0f);
		JugadorMover.TipoMovimiento tipo = d.x >= 0f ? JugadorMover.TipoMovimiento.JUGADA_DER : JugadorMover.TipoMovimiento.JUGADA_IZQ;
		sim.jugadorMover.Jugar(tipo, objetivo, potencia, null);
	}

	/// <summary>The teammate whose direction from the ball is closest to the swipe's.</summary>
	GameObject Receptor(Vector2 d, Vector3 balon)
	{
		Vector3 dir = new Vector3(d.x, 0f, d.y).normalized;
		GameObject mejor = null;
		float mejorValor = float.MinValue;
		foreach (GameObject companero in con.sim.jugadores.companeros)
		{
			Vector3 hacia = companero.transform.position - balon;
			hacia.y = 0f;
			float valor = Vector3.Dot(dir, hacia.normalized);
			if (valor > mejorValor)
			{
				mejorValor = valor;
				mejor = companero;
			}
		}
		return mejor;
	}
}
