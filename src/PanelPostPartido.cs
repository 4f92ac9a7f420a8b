using UnityEngine;
using System.Collections;

/// <summary>
/// Post-match panel, opened by the main menu when it loads after a match. It plays out the rest of
/// the round: the player's own fixture takes the score the match left in gollocal and golvisit,
/// the other seven are simulated. Every result goes into the table (played, won, drawn, lost,
/// points), Jornada moves on to the next matchday, the table is ranked and shown, everything is
/// saved, and the newspaper opens on top (the briefcase edition when maletin is true).
/// </summary>
public class PanelPostPartido : MonoBehaviour {

	public PanelClasificacion tabla;
	public PanelPeriodico periodico;

	public void Show(bool maletin)
	{
		gameObject.SetActive (true);

		int jornada = Singleton<GameManager>.Instance.GamePersistentData.Jornada;
		for (int n = 1; n <= 8; n++) {
			JugarPartido (jornada, n);
		}
		// Jornada is the next matchday to play.
		Singleton<GameManager>.Instance.GamePersistentData.Jornada += 1;

		// The table view ranks the clubs (Clasificacion), which FinLiga and the newspaper read
		// without ranking them again, so it runs before the save.
		tabla.ShowPostPartido ();

		// SaveData saves the league tables too.
		Singleton<GameManager>.Instance.SaveData ();

		periodico.Show (maletin);
		periodico.AnimationShow ();
	}

	/// <summary>
	/// Fixture n of the round: the player's match keeps its real score, any other is simulated.
	/// Teams are 1-based positions in ligaJugador.
	/// </summary>
	private void JugarPartido(int jornada, int n)
	{
		GameManager gm = Singleton<GameManager>.Instance;
		switch (n) {
		case 1: gm.Partidos.Match1 (jornada); break;
		case 2: gm.Partidos.Match2 (jornada); break;
		case 3: gm.Partidos.Match3 (jornada); break;
		case 4: gm.Partidos.Match4 (jornada); break;
		case 5: gm.Partidos.Match5 (jornada); break;
		case 6: gm.Partidos.Match6 (jornada); break;
		case 7: gm.Partidos.Match7 (jornada); break;
		case 8: gm.Partidos.Match8 (jornada); break;
		}
		int local = gm.Partidos.local;
		int visitante = gm.Partidos.visitante;

		int golesLocal;
		int golesVisit;
		if (local == gm.localTemp && visitante == gm.visitanteTemp) {
			golesLocal = gm.gollocal;
			golesVisit = gm.golvisit;
		} else {
			gm.DataTemporalPartidos.SimulateMatch (local, visitante, n);
			switch (n) {
			case 1: golesLocal = gm.DataTemporalPartidos.golLocalMatch1; golesVisit = gm.DataTemporalPartidos.golVisitMatch1; break;
			case 2: golesLocal = gm.DataTemporalPartidos.golLocalMatch2; golesVisit = gm.DataTemporalPartidos.golVisitMatch2; break;
			case 3: golesLocal = gm.DataTemporalPartidos.golLocalMatch3; golesVisit = gm.DataTemporalPartidos.golVisitMatch3; break;
			case 4: golesLocal = gm.DataTemporalPartidos.golLocalMatch4; golesVisit = gm.DataTemporalPartidos.golVisitMatch4; break;
			case 5: golesLocal = gm.DataTemporalPartidos.golLocalMatch5; golesVisit = gm.DataTemporalPartidos.golVisitMatch5; break;
			case 6: golesLocal = gm.DataTemporalPartidos.golLocalMatch6; golesVisit = gm.DataTemporalPartidos.golVisitMatch6; break;
			case 7: golesLocal = gm.DataTemporalPartidos.golLocalMatch7; golesVisit = gm.DataTemporalPartidos.golVisitMatch7; break;
			default: golesLocal = gm.DataTemporalPartidos.golLocalMatch8; golesVisit = gm.DataTemporalPartidos.golVisitMatch8; break;
			}
		}

		gm.ligaJugador [local - 1].PartidosTotales += 1;
		gm.ligaJugador [visitante - 1].PartidosTotales += 1;
		if (golesLocal > golesVisit) {
			gm.ligaJugador [local - 1].PartidosGanados += 1;
			gm.ligaJugador [local - 1].Puntos += 3;
			gm.ligaJugador [visitante - 1].PartidosPerdidos += 1;
		} else if (golesLocal < golesVisit) {
			gm.ligaJugador [visitante - 1].PartidosGanados += 1;
			gm.ligaJugador [visitante - 1].Puntos += 3;
			gm.ligaJugador [local - 1].PartidosPerdidos += 1;
		} else {
			gm.ligaJugador [local - 1].PartidosEmpatados += 1;
			gm.ligaJugador [local - 1].Puntos += 1;
			gm.ligaJugador [visitante - 1].PartidosEmpatados += 1;
			gm.ligaJugador [visitante - 1].Puntos += 1;
		}
	}
}
