using System.Collections;
using UnityEngine;

/// <summary>
/// Places the player's teammates, the defenders and the free-kick wall around the ball for each
/// play. Teammates make a forward run in open play; the first defender marks the player and the
/// others take up places by the teammates (Defensa.Desmarque).
/// </summary>
public class ColocarJugadoresCampo : MonoBehaviour
{
	public GameObject[] companeros;
	public GameObject[] defensas;
	public GameObject[] barreraMesh;
	public LogicaBarrera barrera;
	// Teammates' places from the ball in open play, then their fixed places for each set piece.
	public Vector3[] offsetsCompaneros;
	public Vector3[] posicionesCorner;
	public Vector3[] posicionesFalta;
	public Vector3[] posicionesPenalty;
	// Defenders' places for a corner (beside each teammate), a free kick and a penalty.
	public Vector3 offsetDefensaCorner = new Vector3(1f, 0f, -0.5f);
	public Vector3[] defensasFalta;
	public Vector3[] defensasPenalty;
	public float distanciaBarrera = 9.15f;
	public float anchoCampo = 30f;
	public float carreraCompaneros = 2f;
	public float duracionCarreraCompaneros = 2f;

	public void ColocarJugadores(int pos)
	{
		Vector3 balon = Balon();
		con.sim.jugadorMover.Colocar(balon, con.sim.GetDisparo().centroPorteria);
		barrera.gameObject.SetActive(false);
		for (int i = 0; i < companeros.Length; i++)
		{
			Vector3 p = balon + offsetsCompaneros[i % offsetsCompaneros.Length];
			p.x = Mathf.Clamp(p.x, -anchoCampo, anchoCampo);
			companeros[i].transform.position = p;
		}
		StopAllCoroutines();
		StartCoroutine(CarrerasCompaneros());
		for (int i = 0; i < defensas.Length; i++)
		{
			Defensa defensa = defensas[i].GetComponent<Defensa>();
			if (i == 0 || companeros.Length == 0)
			{
				defensa.Desmarque(Vector3.zero);
			}
			else
			{
				defensa.Desmarque(companeros[(i - 1) % companeros.Length].transform.position);
			}
		}
	}

	public void ColocarJugadoresCorner()
	{
		Vector3 balon = Balon();
		con.sim.jugadorMover.Colocar(balon, con.sim.GetDisparo().centroPorteria);
		barrera.gameObject.SetActive(false);
		StopAllCoroutines();
		ColocarCompaneros(posicionesCorner);
		for (int i = 0; i < defensas.Length; i++)
		{
			Vector3 junto = companeros.Length > 0 ? companeros[i % companeros.Length].transform.position : balon;
			ColocarDefensa(defensas[i], junto + offsetDefensaCorner);
		}
	}

	/// <summary>The wall stands distanciaBarrera from the ball, on the line to the near post.</summary>
	public void ColocarJugadoresFalta()
	{
		Vector3 balon = Balon();
		Vector3 porteria = con.sim.GetDisparo().centroPorteria;
		con.sim.jugadorMover.Colocar(balon, porteria);
		StopAllCoroutines();
		Vector3 poste = porteria + new Vector3(balon.x < porteria.x ? -3.66f : 3.66f, 0f, 0f);
		Vector3 dir = poste - balon;
		dir.y = 0f;
		barrera.gameObject.SetActive(true);
		barrera.transform.position = balon + dir.normalized * distanciaBarrera;
		barrera.ResetBarrera();
		ColocarCompaneros(posicionesFalta);
		ColocarDefensas(defensasFalta);
	}

	public void ColocarJugadoresPenalty()
	{
		Vector3 balon = Balon();
		con.sim.jugadorMover.Colocar(balon, con.sim.GetDisparo().centroPorteria);
		barrera.gameObject.SetActive(false);
		StopAllCoroutines();
		ColocarCompaneros(posicionesPenalty);
		ColocarDefensas(defensasPenalty);
	}

	/// <summary>Teammates stop their runs (a pass is on its way, or the play was cut off).</summary>
	public void StopDelanteros()
	{
		StopAllCoroutines();
	}

	public void StopDefensas()
	{
		for (int i = 0; i < defensas.Length; i++)
		{
			Defensa defensa = defensas[i].GetComponent<Defensa>();
			defensa.StopDesmarque();
			defensa.mover = false;
		}
	}

	Vector3 Balon()
	{
		Vector3 balon = con.sim.GetDisparo().transform.position;
		balon.y = 0f;
		return balon;
	}

	/// <summary>Set pieces: each teammate, then each defender, at the fixed place of its index.</summary>
	void ColocarCompaneros(Vector3[] posiciones)
	{
		for (int i = 0; i < companeros.Length; i++)
		{
			companeros[i].transform.position = posiciones[i % posiciones.Length];
		}
	}

	void ColocarDefensas(Vector3[] posiciones)
	{
		for (int i = 0; i < defensas.Length; i++)
		{
			ColocarDefensa(defensas[i], posiciones[i % posiciones.Length]);
		}
	}

	void ColocarDefensa(GameObject defensa, Vector3 pos)
	{
		pos.y = 0f;
		defensa.transform.position = pos;
		Defensa d = defensa.GetComponent<Defensa>();
		d.ResetFalta();
		d.OrientarCentro();
	}

	IEnumerator CarrerasCompaneros()
	{
		Vector3[] inicio = new Vector3[companeros.Length];
		for (int i = 0; i < companeros.Length; i++) inicio[i] = companeros[i].transform.position;
		float t = 0f;
		while (t < duracionCarreraCompaneros)
		{
			t += Time.deltaTime;
			for (int i = 0; i < companeros.Length; i++)
			{
				companeros[i].transform.position = inicio[i] + Vector3.forward * (carreraCompaneros * Mathf.Min(1f, t / duracionCarreraCompaneros));
			}
			yield return null;
		}
	}
}
