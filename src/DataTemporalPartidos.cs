using UnityEngine;
using System;

/// <summary>
/// Quick results for the fixtures the player does not play (GameManager.DataTemporalPartidos).
/// SimulateMatch(local, visitante, n) plays the fixture between those two positions of
/// GameManager.ligaJugador (1-based) and stores the score in golLocalMatchN / golVisitMatchN. It
/// does not touch the table: the caller adds the points.
/// </summary>
[Serializable]
public class DataTemporalPartidos
{
	public int golLocalMatch1, golLocalMatch2, golLocalMatch3, golLocalMatch4, golLocalMatch5, golLocalMatch6, golLocalMatch7, golLocalMatch8;
	public int golVisitMatch1, golVisitMatch2, golVisitMatch3, golVisitMatch4, golVisitMatch5, golVisitMatch6, golVisitMatch7, golVisitMatch8;

	// Attacks per match, and the chance that one ends in a goal.
	const int ataques = 10;
	const float acierto = 0.3f;

	public void SimulateMatch(int local, int visitante, int partido)
	{
		int valorLocal = Mathf.Max(1, GameManager.Instance.ligaJugador[local - 1].TeamValue);
		int valorVisitante = Mathf.Max(1, GameManager.Instance.ligaJugador[visitante - 1].TeamValue);
		// Each attack belongs to a side in proportion to its value, as the possession of
		// MatchSimulation does, so the stronger club has more attacks and scores more.
		float posesionLocal = (float)valorLocal / (valorLocal + valorVisitante);

		int golesLocal = 0;
		int golesVisitante = 0;
		for (int i = 0; i < ataques; i++)
		{
			bool ataqueLocal = UnityEngine.Random.value < posesionLocal;
			if (UnityEngine.Random.value < acierto)
			{
				if (ataqueLocal)
					golesLocal++;
				else
					golesVisitante++;
			}
		}

		switch (partido)
		{
		case 1: golLocalMatch1 = golesLocal; golVisitMatch1 = golesVisitante; break;
		case 2: golLocalMatch2 = golesLocal; golVisitMatch2 = golesVisitante; break;
		case 3: golLocalMatch3 = golesLocal; golVisitMatch3 = golesVisitante; break;
		case 4: golLocalMatch4 = golesLocal; golVisitMatch4 = golesVisitante; break;
		case 5: golLocalMatch5 = golesLocal; golVisitMatch5 = golesVisitante; break;
		case 6: golLocalMatch6 = golesLocal; golVisitMatch6 = golesVisitante; break;
		case 7: golLocalMatch7 = golesLocal; golVisitMatch7 = golesVisitante; break;
		case 8: golLocalMatch8 = golesLocal; golVisitMatch8 = golesVisitante; break;
		}
	}
}
