/*
 * Fills a 16-row league standings table from the GameManager's ligaJugador list and animates it on
 * screen in three variants: after the league ends, before each match, and after a match. Each
 * public Show method sets equipos to 16, runs DeterminarOrden to store each team's rank in
 * Clasificacion, clears the ocupado row flags and then calls ColocarTabla. That order is required
 * because ColocarTabla reads both the ranks and the cleared flags. The per-match variant also
 * picks both teams' kit icons and line colours, then starts a chain of coroutines: the panel
 * slides in, then the match card, names, shirts and lines appear, then an arrow fade loops until
 * the component is disabled. OnDisable stops every running coroutine and restores the arrows to
 * opaque white.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Every row-widget array (nombres, puntos, pt, pg, pe, pp, star, ocupado) is indexed by table row
/// 0 to 15, so each needs at least 16 elements; rank 1 maps to row 0 and rank 16 to row 15.
/// </summary>
public class PanelClasificacion : MonoBehaviour {
	/// <summary>
	/// Number of teams ranked and placed. It stays 0 until a Show method sets it to 16, and
	/// DeterminarOrden, ColocarTabla and the ocupado reset loops all stop at this value.
	/// </summary>
	private int equipos;

	/// <summary>
	/// Background whose alpha AnimacionFondo raises from 0 to 1 in the per-match view; its RGB
	/// channels are kept as set in the scene.
	/// </summary>
	public Image fondo;
	/// <summary>
	/// Receives the local kit icon chosen in Show; if no catalogue name matches, it keeps whatever
	/// sprite it already had.
	/// </summary>
	public Image localTeam;
	/// <summary>
	/// Receives the visitor kit icon, which is the away kit when both teams' home kit names are
	/// equal.
	/// </summary>
	public Image visitorTeam;
	/// <summary>
	/// Row labels, written as the rank, a closing parenthesis, a space and the upper-case team
	/// name, e.g. "3) " followed by the name.
	/// </summary>
	public Text[] nombres;
	/// <summary>
	/// Row points, converted to text by concatenating with an empty string.
	/// </summary>
	public Text[] puntos;
	/// <summary>
	/// This and the next three arrays hold total, won, drawn and lost match counts per row, taken
	/// from PartidosTotales, PartidosGanados, PartidosEmpatados and PartidosPerdidos in that order.
	/// </summary>
	public Text[] pt;
	public Text[] pg;
	public Text[] pe;
	public Text[] pp;
	/// <summary>
	/// Per-row taken flags that ColocarTabla uses to push tied teams down. They must be cleared
	/// before each ColocarTabla call; otherwise every row reads as taken, each team is bumped past
	/// 16 and no row text changes.
	/// </summary>
	public bool[] ocupado;

	/// <summary>
	/// One marker per row. It is activated only on a filled row whose team Name equals the player's
	/// team, and deactivated on every other row that gets filled.
	/// </summary>
	public GameObject[] star;


	public Text nombreEquipoLocal;
	public Image camisetaEquipoLocal;
	public Image lineaEquipoLocal;
	public Text nombreEquipoVisit;
	public Image camisetaEquipoVisit;
	public Image lineaEquipoVisit;
	/// <summary>
	/// Gives the x position over time 0 to 1 for the local name, shirt and line. The visitor copies
	/// use the negated value, so they move as a mirror image.
	/// </summary>
	public AnimationCurve posCamisteas;
	/// <summary>
	/// Rate applied to Time.deltaTime in the match-card slides and the panelvs drop; each one lasts
	/// about 1/speed seconds, e.g. 2 gives 0.5 s.
	/// </summary>
	public float speedanimCamisetas;
	/// <summary>
	/// Match card holding both teams; hidden by Show and reactivated by NextMatchShow, which drops
	/// it into place.
	/// </summary>
	public GameObject panelvs;

	/// <summary>
	/// Custom colours used by SetColorLineas for the naranja and lila kits; every other kit uses
	/// Unity's built-in Color constants.
	/// </summary>
	public Color orange;
	public Color lila;

	/// <summary>
	/// Panel x position against time for AnimacionPanel. The loop there runs only while the value
	/// is above zero, so the curve must start above zero and reach zero or below, or the slide
	/// never ends.
	/// </summary>
	public AnimationCurve show;
	/// <summary>
	/// Time multiplier for the panel slide. The background fade uses a quarter of it, so showSpeed
	/// 2 gives a fade of 1/(2*0.25) = 2 seconds.
	/// </summary>
	public float showSpeed;
	/// <summary>
	/// Left and right arrow images. The fade coroutines write indices 0 to 3 of both arrays, so
	/// each needs at least four entries.
	/// </summary>
	public Image[] flechitasL;
	public Image[] flechitasR;
	/// <summary>
	/// Seconds each arrow frame is held before the next one is written.
	/// </summary>
	public float flechasSpeed;
	/// <summary>
	/// Kit names matched in Show and read by SetColorLineas. They persist between calls, so an
	/// unmatched kit leaves the previous match's name in place.
	/// </summary>
	private string localequip;
	private string visitequip;

	/// <summary>
	/// Bars slid in from x -1050 by AnimBarrasVerdesYRojas. Every Show variant that touches them
	/// hides them first, and AnimBarrasTabla brings them back.
	/// </summary>
	public Image barraVerde1;
	public Image barraVerde2;
	public Image barraRoja1;
	public Image barraRoja2;

	// LIGA
	public void ShowFinLiga()
	{

		// The object is activated before any coroutine is started, since Unity refuses to start a
		// coroutine on an inactive GameObject. Unlike Show, this variant does not slide the panel
		// in; only the bars animate.
		gameObject.SetActive (true);
		// Hiding the bars first means AnimBarrasVerdesYRojas reveals each one only as its slide
		// begins.
		barraRoja1.gameObject.SetActive (false);
		barraRoja2.gameObject.SetActive (false);
		barraVerde1.gameObject.SetActive (false);
		barraVerde2.gameObject.SetActive (false);

		// Ranking runs before placement, and the flags are cleared between the two steps, because
		// ColocarTabla reads Clasificacion and fills only free rows.
		equipos = 16;
		DeterminarOrden(); 
		for (int i = 0; i < equipos; i++) {
			ocupado [i] = false;
		}
		ColocarTabla ();
		// Green 1 and red 1 start together, and the second pair starts 0.2 seconds later.
		StartCoroutine (AnimBarrasTabla ());

		// Only this league-end variant makes the analytics call, and it happens right after the
		// table is filled.
		Singleton<GameManager>.Instance.AnalyticsClasificacion();
	}

	// CADA PARTIDO
	public void Show()
	{

		// Per-match view. The object is activated first so that the later StartCoroutine calls
		// work.
		gameObject.SetActive (true);


		// localTemp and visitanteTemp are 1-based positions in ligaJugador, hence the minus one; a
		// value of 0 would index -1 and throw.
		nombreEquipoLocal.text = Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.localTemp-1].Name.ToUpper();
		nombreEquipoVisit.text = Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.visitanteTemp-1].Name.ToUpper();

	
		// Every match-card piece is hidden here. The staggered coroutines reactivate each piece as
		// its own slide starts, so nothing appears at a stale position from the previous run.
		camisetaEquipoLocal.gameObject.SetActive (false);
		nombreEquipoLocal.gameObject.SetActive (false);
		lineaEquipoLocal.gameObject.SetActive (false);

		camisetaEquipoVisit.gameObject.SetActive (false);
		nombreEquipoVisit.gameObject.SetActive (false);
		lineaEquipoVisit.gameObject.SetActive (false);


		barraRoja1.gameObject.SetActive (false);
		barraRoja2.gameObject.SetActive (false);
		barraVerde1.gameObject.SetActive (false);
		barraVerde2.gameObject.SetActive (false);

		// Stays hidden until NextMatchShow activates it at the start of the match-card sequence.
		panelvs.SetActive (false);

		// Scans the kit catalogue for the local team's home kit. The visiting team normally shows
		// its own home kit, but when both home kit names are equal it shows its away kit. Example:
		// both home kits are "rojo" and the visitor's away kit is "blanco", so the local team gets
		// rojo and the visitor gets blanco.
		for (int i = 0; i < Singleton<GameManager>.Instance.equipaciones.Length; i++) {
			if (Singleton<GameManager>.Instance.equipaciones [i].name == Singleton<GameManager>.Instance.ligaJugador [Singleton<GameManager>.Instance.localTemp-1].EquipLocal) {
				localTeam.sprite = Singleton<GameManager>.Instance.equipaciones [i].iconoEquipacion;
				localequip = Singleton<GameManager>.Instance.equipaciones [i].name;
			}
			// This clash test does not depend on i; it only chooses which of the visitor's kit
			// names each catalogue entry is compared with. If a name matches several entries, the
			// last matching entry wins.
			if (Singleton<GameManager>.Instance.ligaJugador [Singleton<GameManager>.Instance.localTemp-1].EquipLocal == Singleton<GameManager>.Instance.ligaJugador [Singleton<GameManager>.Instance.visitanteTemp-1].EquipLocal) {
				if (Singleton<GameManager>.Instance.equipaciones [i].name == Singleton<GameManager>.Instance.ligaJugador [Singleton<GameManager>.Instance.visitanteTemp-1].EquipVisitante) {
					visitorTeam.sprite = Singleton<GameManager>.Instance.equipaciones [i].iconoEquipacion;
					visitequip = Singleton<GameManager>.Instance.equipaciones [i].name;
				}
			} else {
				if (Singleton<GameManager>.Instance.equipaciones [i].name == Singleton<GameManager>.Instance.ligaJugador [Singleton<GameManager>.Instance.visitanteTemp-1].EquipLocal) {
					visitorTeam.sprite = Singleton<GameManager>.Instance.equipaciones [i].iconoEquipacion;
					visitequip = Singleton<GameManager>.Instance.equipaciones [i].name;
				}
			}

		}



		// Placement runs in the same call as the kit lookup, so the table widgets are already
		// filled when the slide-in starts.
		equipos = 16;
		DeterminarOrden(); 
		for (int i = 0; i < equipos; i++) {
			ocupado [i] = false;
		}
		ColocarTabla ();
		// AnimationShow only starts coroutines, so SetColorLineas runs in this same frame, before
		// LineaLocal and LineaVisit reactivate the lines.
		AnimationShow ();
		SetColorLineas ();

	}
	/// <summary>
	/// Colours each team's line image and its direct child named "Image" from the kit name chosen
	/// in Show. Two-colour kits give the outer image one colour and the child the other;
	/// single-colour kits give both the same colour. A name with no case, including null before any
	/// kit has matched, leaves both colours unchanged.
	/// </summary>
	void SetColorLineas()
	{
		switch (localequip) {
		case "azulYrojo":
			lineaEquipoLocal.color = Color.red;
			lineaEquipoLocal.transform.FindChild ("Image").GetComponent<Image> ().color = Color.blue;
			break;
		case "verde":
			lineaEquipoLocal.color = Color.green;
			lineaEquipoLocal.transform.FindChild ("Image").GetComponent<Image> ().color = Color.green;
			break;
		case "blanco":
			lineaEquipoLocal.color = Color.white;
			lineaEquipoLocal.transform.FindChild ("Image").GetComponent<Image> ().color = Color.white;
			break;
		case "lila":
			lineaEquipoLocal.color = lila;
			lineaEquipoLocal.transform.FindChild ("Image").GetComponent<Image> ().color = lila;
			break;
		case "rojoYblanco":
			lineaEquipoLocal.color = Color.red;
			lineaEquipoLocal.transform.FindChild ("Image").GetComponent<Image> ().color = Color.white;
			break;
		case "negro":
			lineaEquipoLocal.color = Color.black;
			lineaEquipoLocal.transform.FindChild ("Image").GetComponent<Image> ().color = Color.black;
			break;
		case "amarillo":
			lineaEquipoLocal.color = Color.yellow;
			lineaEquipoLocal.transform.FindChild ("Image").GetComponent<Image> ().color = Color.yellow;
			break;
		case "azul":
			lineaEquipoLocal.color = Color.blue;
			lineaEquipoLocal.transform.FindChild ("Image").GetComponent<Image> ().color = Color.blue;
			break;
		case "rojo":
			lineaEquipoLocal.color = Color.red;
			lineaEquipoLocal.transform.FindChild ("Image").GetComponent<Image> ().color = Color.red;
			break;
		case "blancoYazul":
			lineaEquipoLocal.color = Color.white;
			lineaEquipoLocal.transform.FindChild ("Image").GetComponent<Image> ().color = Color.blue;
			break;
		case "verdeYblanco":
			lineaEquipoLocal.color = Color.green;
			lineaEquipoLocal.transform.FindChild ("Image").GetComponent<Image> ().color = Color.white;
			break;
		case "amarilloYnegro":
			lineaEquipoLocal.color = Color.yellow;
			lineaEquipoLocal.transform.FindChild ("Image").GetComponent<Image> ().color = Color.black;
			break;
		case "rojoYnegro":
			lineaEquipoLocal.color = Color.red;
			lineaEquipoLocal.transform.FindChild ("Image").GetComponent<Image> ().color = Color.black;
			break;
		case "blancoYnegro":
			lineaEquipoLocal.color = Color.white;
			lineaEquipoLocal.transform.FindChild ("Image").GetComponent<Image> ().color = Color.black;
			break;
		case "naranja":
			lineaEquipoLocal.color = orange;
			lineaEquipoLocal.transform.FindChild ("Image").GetComponent<Image> ().color = orange;
			break;
		case "azulYnegro":
			lineaEquipoLocal.color = Color.blue;
			lineaEquipoLocal.transform.FindChild ("Image").GetComponent<Image> ().color = Color.black;
			break;
		case "amarilloYazul":
			lineaEquipoLocal.color = Color.yellow;
			lineaEquipoLocal.transform.FindChild ("Image").GetComponent<Image> ().color = Color.blue;
			break;
		}
		// Same colour table applied to the visitor line; for example, "amarilloYnegro" gives a
		// yellow line with a black child.
		switch (visitequip) {
		case "azulYrojo":
			lineaEquipoVisit.color = Color.red;
			lineaEquipoVisit.transform.FindChild ("Image").GetComponent<Image> ().color = Color.blue;
			break;
		case "verde":
			lineaEquipoVisit.color = Color.green;
			lineaEquipoVisit.transform.FindChild ("Image").GetComponent<Image> ().color = Color.green;
			break;
		case "blanco":
			lineaEquipoVisit.color = Color.white;
			lineaEquipoVisit.transform.FindChild ("Image").GetComponent<Image> ().color = Color.white;
			break;
		case "lila":
			lineaEquipoVisit.color = lila;
			lineaEquipoVisit.transform.FindChild ("Image").GetComponent<Image> ().color = lila;
			break;
		case "rojoYblanco":
			lineaEquipoVisit.color = Color.red;
			lineaEquipoVisit.transform.FindChild ("Image").GetComponent<Image> ().color = Color.white;
			break;
		case "negro":
			lineaEquipoVisit.color = Color.black;
			lineaEquipoVisit.transform.FindChild ("Image").GetComponent<Image> ().color = Color.black;
			break;
		case "amarillo":
			lineaEquipoVisit.color = Color.yellow;
			lineaEquipoVisit.transform.FindChild ("Image").GetComponent<Image> ().color = Color.yellow;
			break;
		case "azul":
			lineaEquipoVisit.color = Color.blue;
			lineaEquipoVisit.transform.FindChild ("Image").GetComponent<Image> ().color = Color.blue;
			break;
		case "rojo":
			lineaEquipoVisit.color = Color.red;
			lineaEquipoVisit.transform.FindChild ("Image").GetComponent<Image> ().color = Color.red;
			break;
		case "blancoYazul":
			lineaEquipoVisit.color = Color.white;
			lineaEquipoVisit.transform.FindChild ("Image").GetComponent<Image> ().color = Color.blue;
			break;
		case "verdeYblanco":
			lineaEquipoVisit.color = Color.green;
			lineaEquipoVisit.transform.FindChild ("Image").GetComponent<Image> ().color = Color.white;
			break;
		case "amarilloYnegro":
			lineaEquipoVisit.color = Color.yellow;
			lineaEquipoVisit.transform.FindChild ("Image").GetComponent<Image> ().color = Color.black;
			break;
		case "rojoYnegro":
			lineaEquipoVisit.color = Color.red;
			lineaEquipoVisit.transform.FindChild ("Image").GetComponent<Image> ().color = Color.black;
			break;
		case "blancoYnegro":
			lineaEquipoVisit.color = Color.white;
			lineaEquipoVisit.transform.FindChild ("Image").GetComponent<Image> ().color = Color.black;
			break;
		case "naranja":
			lineaEquipoVisit.color = orange;
			lineaEquipoVisit.transform.FindChild ("Image").GetComponent<Image> ().color = orange;
			break;
		case "azulYnegro":
			lineaEquipoVisit.color = Color.blue;
			lineaEquipoVisit.transform.FindChild ("Image").GetComponent<Image> ().color = Color.black;
			break;
		case "amarilloYazul":
			lineaEquipoVisit.color = Color.yellow;
			lineaEquipoVisit.transform.FindChild ("Image").GetComponent<Image> ().color = Color.blue;
			break;
		}
	}

	/// <summary>
	/// Sets each team's Clasificacion to one plus the number of teams with strictly more points.
	/// Tied teams share a rank and the following ranks are skipped: points 30, 28, 28, 25 give 1,
	/// 2, 2, 4. Only the first equipos entries of ligaJugador are
	/// compared. equipos is 0 until one of the Show methods sets it, so calling this before then
	/// changes nothing.
	/// </summary>
	public void DeterminarOrden()
	{

		// Resetting to 1 before counting means repeated calls recompute each rank from scratch. It
		// also discards the tie bumps that ColocarTabla wrote on the previous call.
		for (int i = 0; i < equipos; i++) {
			Singleton<GameManager>.Instance.ligaJugador [i].Clasificacion = 1;
			for (int c = 0; c < equipos; c++) {
				// A team is also compared with itself, which never counts because the test is
				// strict.
				if (Singleton<GameManager>.Instance.ligaJugador [i].Puntos < Singleton<GameManager>.Instance.ligaJugador [c].Puntos) {
					Singleton<GameManager>.Instance.ligaJugador [i].Clasificacion++;

				}

			}
		}
	}
	/// <summary>
	/// Writes each team into the table row that matches its rank, and resolves ties by ligaJugador
	/// index. The checks for ranks 1 to 16 are separate ifs in ascending order, so a team whose row
	/// is taken gets Clasificacion raised by one and is caught by the very next check. Example with
	/// ranks 1, 2, 2, 4 at indices 0 to 3: index 1 takes row 1; index 2 finds row 1 taken, becomes
	/// 3 and takes row 2; index 3 takes row 3. The raised values stay in ligaJugador, so afterwards
	/// Clasificacion equals the displayed position.
	/// </summary>
	void ColocarTabla()
	{

		for (int i = 0; i < equipos; i++) {
			// This is the block for rank 1; the fifteen blocks below repeat it for ranks 2 to 16,
			// each writing row rank minus one.
			if (Singleton<GameManager>.Instance.ligaJugador [i].Clasificacion == 1) {
				if (!ocupado [0]) {
					nombres [0].text = "1) "+Singleton<GameManager>.Instance.ligaJugador [i].Name.ToUpper ();
					puntos [0].text = Singleton<GameManager>.Instance.ligaJugador [i].Puntos + ""; 
					pt [0].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosTotales+""; 
					pg [0].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosGanados+""; 
					pe [0].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosEmpatados+""; 
					pp [0].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosPerdidos+""; 
					ocupado [0] = true;

					// GamePersistentData.Team is a 1-based position in ligaJugador. The star is
					// chosen by Name equality, so two teams with the same name would both be
					// starred.
					if (Singleton<GameManager>.Instance.ligaJugador[i].Name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team-1].Name) {
						star[0].SetActive(true);
					} else {
						star[0].SetActive(false);
					}
				} else {
					// Moves a tied team down one rank so the following if can place it in the next
					// row.
					Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion += 1;
				}

			}
			if (Singleton<GameManager>.Instance.ligaJugador [i].Clasificacion == 2) {
				if (!ocupado [1]) {
					nombres [1].text = "2) "+Singleton<GameManager>.Instance.ligaJugador [i].Name.ToUpper ();
					puntos [1].text = Singleton<GameManager>.Instance.ligaJugador [i].Puntos + ""; 
					pt [1].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosTotales+""; 
					pg [1].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosGanados+""; 
					pe [1].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosEmpatados+""; 
					pp [1].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosPerdidos+""; 
					ocupado [1] = true;
					if (Singleton<GameManager>.Instance.ligaJugador[i].Name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team-1].Name) {
						star[1].SetActive(true);
					} else {
						star[1].SetActive(false);
					}
				} else {
					Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion += 1;
				}
			}
			if (Singleton<GameManager>.Instance.ligaJugador [i].Clasificacion == 3) {
				if (!ocupado [2]) {
					nombres [2].text = "3) "+Singleton<GameManager>.Instance.ligaJugador [i].Name.ToUpper ();
					puntos [2].text = Singleton<GameManager>.Instance.ligaJugador [i].Puntos + ""; 
					pt [2].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosTotales+""; 
					pg [2].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosGanados+""; 
					pe [2].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosEmpatados+""; 
					pp [2].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosPerdidos+""; 
					ocupado [2] = true;
					if (Singleton<GameManager>.Instance.ligaJugador[i].Name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team-1].Name) {
						star[2].SetActive(true);
					} else {
						star[2].SetActive(false);
					}
				} else {
					Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion += 1;
				}
			}
			if (Singleton<GameManager>.Instance.ligaJugador [i].Clasificacion == 4) {
				if (!ocupado [3]) {
					nombres [3].text = "4) "+Singleton<GameManager>.Instance.ligaJugador [i].Name.ToUpper ();
					puntos [3].text = Singleton<GameManager>.Instance.ligaJugador [i].Puntos + ""; 
					pt [3].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosTotales+""; 
					pg [3].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosGanados+""; 
					pe [3].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosEmpatados+""; 
					pp [3].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosPerdidos+""; 
					ocupado [3] = true;
					if (Singleton<GameManager>.Instance.ligaJugador[i].Name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team-1].Name) {
						star[3].SetActive(true);
					} else {
						star[3].SetActive(false);
					}
				} else {
					Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion += 1;
				}
			}
			if (Singleton<GameManager>.Instance.ligaJugador [i].Clasificacion == 5) {
				if (!ocupado [4]) {
					nombres [4].text = "5) "+Singleton<GameManager>.Instance.ligaJugador [i].Name.ToUpper ();
					puntos [4].text = Singleton<GameManager>.Instance.ligaJugador [i].Puntos + ""; 
					pt [4].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosTotales+""; 
					pg [4].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosGanados+""; 
					pe [4].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosEmpatados+""; 
					pp [4].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosPerdidos+""; 
					ocupado [4] = true;
					if (Singleton<GameManager>.Instance.ligaJugador[i].Name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team-1].Name) {
						star[4].SetActive(true);
					} else {
						star[4].SetActive(false);
					}
				} else {
					Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion += 1;
				}
			}
			if (Singleton<GameManager>.Instance.ligaJugador [i].Clasificacion == 6) {
				if (!ocupado [5]) {
					nombres [5].text = "6) "+Singleton<GameManager>.Instance.ligaJugador [i].Name.ToUpper ();
					puntos [5].text = Singleton<GameManager>.Instance.ligaJugador [i].Puntos + ""; 
					pt [5].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosTotales+""; 
					pg [5].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosGanados+""; 
					pe [5].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosEmpatados+""; 
					pp [5].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosPerdidos+""; 
					ocupado [5] = true;
					if (Singleton<GameManager>.Instance.ligaJugador[i].Name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team-1].Name) {
						star[5].SetActive(true);
					} else {
						star[5].SetActive(false);
					}
				} else {
					Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion += 1;
				}
			}
			if (Singleton<GameManager>.Instance.ligaJugador [i].Clasificacion == 7) {
				if (!ocupado [6]) {
					nombres [6].text = "7) "+Singleton<GameManager>.Instance.ligaJugador [i].Name.ToUpper ();
					puntos [6].text = Singleton<GameManager>.Instance.ligaJugador [i].Puntos + ""; 
					pt [6].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosTotales+""; 
					pg [6].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosGanados+""; 
					pe [6].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosEmpatados+""; 
					pp [6].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosPerdidos+""; 
					ocupado [6] = true;
					if (Singleton<GameManager>.Instance.ligaJugador[i].Name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team-1].Name) {
						star[6].SetActive(true);
					} else {
						star[6].SetActive(false);
					}
				} else {
					Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion += 1;
				}
			}
			if (Singleton<GameManager>.Instance.ligaJugador [i].Clasificacion == 8) {
				if (!ocupado [7]) {
					nombres [7].text = "8) "+Singleton<GameManager>.Instance.ligaJugador [i].Name.ToUpper ();
					puntos [7].text = Singleton<GameManager>.Instance.ligaJugador [i].Puntos + ""; 
					pt [7].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosTotales+""; 
					pg [7].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosGanados+""; 
					pe [7].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosEmpatados+""; 
					pp [7].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosPerdidos+""; 
					ocupado [7] = true;
					if (Singleton<GameManager>.Instance.ligaJugador[i].Name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team-1].Name) {
						star[7].SetActive(true);
					} else {
						star[7].SetActive(false);
					}
				} else {
					Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion += 1;
				}
			}
			if (Singleton<GameManager>.Instance.ligaJugador [i].Clasificacion == 9) {
				if (!ocupado [8]) {
					nombres [8].text = "9) "+Singleton<GameManager>.Instance.ligaJugador [i].Name.ToUpper ();
					puntos [8].text = Singleton<GameManager>.Instance.ligaJugador [i].Puntos + ""; 
					pt [8].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosTotales+""; 
					pg [8].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosGanados+""; 
					pe [8].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosEmpatados+""; 
					pp [8].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosPerdidos+""; 
					ocupado [8] = true;
					if (Singleton<GameManager>.Instance.ligaJugador[i].Name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team-1].Name) {
						star[8].SetActive(true);
					} else {
						star[8].SetActive(false);
					}
				} else {
					Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion += 1;
				}
			}
			if (Singleton<GameManager>.Instance.ligaJugador [i].Clasificacion == 10) {
				if (!ocupado [9]) {
					nombres [9].text = "10) "+Singleton<GameManager>.Instance.ligaJugador [i].Name.ToUpper ();
					puntos [9].text = Singleton<GameManager>.Instance.ligaJugador [i].Puntos + ""; 
					pt [9].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosTotales+""; 
					pg [9].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosGanados+""; 
					pe [9].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosEmpatados+""; 
					pp [9].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosPerdidos+""; 
					ocupado [9] = true;
					if (Singleton<GameManager>.Instance.ligaJugador[i].Name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team-1].Name) {
						star[9].SetActive(true);
					} else {
						star[9].SetActive(false);
					}
				} else {
					Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion += 1;
				}
			}
			if (Singleton<GameManager>.Instance.ligaJugador [i].Clasificacion == 11) {
				if (!ocupado [10]) {
					nombres [10].text = "11) "+Singleton<GameManager>.Instance.ligaJugador [i].Name.ToUpper ();
					puntos [10].text = Singleton<GameManager>.Instance.ligaJugador [i].Puntos + ""; 
					pt [10].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosTotales+""; 
					pg [10].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosGanados+""; 
					pe [10].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosEmpatados+""; 
					pp [10].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosPerdidos+""; 
					ocupado [10] = true;
					if (Singleton<GameManager>.Instance.ligaJugador[i].Name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team-1].Name) {
						star[10].SetActive(true);
					} else {
						star[10].SetActive(false);
					}
				} else {
					Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion += 1;
				}
			}
			if (Singleton<GameManager>.Instance.ligaJugador [i].Clasificacion == 12) {
				if (!ocupado [11]) {
					nombres [11].text = "12) "+Singleton<GameManager>.Instance.ligaJugador [i].Name.ToUpper ();
					puntos [11].text = Singleton<GameManager>.Instance.ligaJugador [i].Puntos + ""; 
					pt [11].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosTotales+""; 
					pg [11].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosGanados+""; 
					pe [11].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosEmpatados+""; 
					pp [11].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosPerdidos+""; 
					ocupado [11] = true;
					if (Singleton<GameManager>.Instance.ligaJugador[i].Name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team-1].Name) {
						star[11].SetActive(true);
					} else {
						star[11].SetActive(false);
					}
				} else {
					Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion += 1;
				}
			}
			if (Singleton<GameManager>.Instance.ligaJugador [i].Clasificacion == 13) {
				if (!ocupado [12]) {
					nombres [12].text ="13) "+ Singleton<GameManager>.Instance.ligaJugador [i].Name.ToUpper ();
					puntos [12].text = Singleton<GameManager>.Instance.ligaJugador [i].Puntos + ""; 
					pt [12].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosTotales+""; 
					pg [12].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosGanados+""; 
					pe [12].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosEmpatados+""; 
					pp [12].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosPerdidos+""; 
					ocupado [12] = true;
					if (Singleton<GameManager>.Instance.ligaJugador[i].Name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team-1].Name) {
						star[12].SetActive(true);
					} else {
						star[12].SetActive(false);
					}
				} else {
					Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion += 1;
				}
			}
			if (Singleton<GameManager>.Instance.ligaJugador [i].Clasificacion == 14) {
				if (!ocupado [13]) {
					nombres [13].text = "14) "+Singleton<GameManager>.Instance.ligaJugador [i].Name.ToUpper ();
					puntos [13].text = Singleton<GameManager>.Instance.ligaJugador [i].Puntos + ""; 
					pt [13].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosTotales+""; 
					pg [13].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosGanados+""; 
					pe [13].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosEmpatados+""; 
					pp [13].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosPerdidos+""; 
					ocupado [13] = true;
					if (Singleton<GameManager>.Instance.ligaJugador[i].Name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team-1].Name) {
						star[13].SetActive(true);
					} else {
						star[13].SetActive(false);
					}
				} else {
					Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion += 1;
				}
			}
			if (Singleton<GameManager>.Instance.ligaJugador [i].Clasificacion == 15) {
				if (!ocupado [14]) {
					nombres [14].text = "15) "+Singleton<GameManager>.Instance.ligaJugador [i].Name.ToUpper ();
					puntos [14].text = Singleton<GameManager>.Instance.ligaJugador [i].Puntos + ""; 
					pt [14].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosTotales+""; 
					pg [14].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosGanados+""; 
					pe [14].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosEmpatados+""; 
					pp [14].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosPerdidos+""; 
					ocupado [14] = true;
					if (Singleton<GameManager>.Instance.ligaJugador[i].Name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team-1].Name) {
						star[14].SetActive(true);
					} else {
						star[14].SetActive(false);
					}
				} else {
					Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion += 1;
				}
			}
			if (Singleton<GameManager>.Instance.ligaJugador [i].Clasificacion == 16) {
				if (!ocupado [15]) {
					nombres [15].text = "16) "+Singleton<GameManager>.Instance.ligaJugador [i].Name.ToUpper ();
					puntos [15].text = Singleton<GameManager>.Instance.ligaJugador [i].Puntos + ""; 
					pt [15].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosTotales+""; 
					pg [15].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosGanados+""; 
					pe [15].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosEmpatados+""; 
					pp [15].text = Singleton<GameManager>.Instance.ligaJugador [i].PartidosPerdidos+""; 
					ocupado [15] = true;
					if (Singleton<GameManager>.Instance.ligaJugador[i].Name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team-1].Name) {
						star[15].SetActive(true);
					} else {
						star[15].SetActive(false);
					}
				} else {
					// A team raised past 16 matches no block and is not written. Ranks from
					// DeterminarOrden over 16 teams never need that, because a tie of k teams at
					// rank r fills rows r to r+k-1 and the next rank is r+k.
					Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion += 1;
				}
			}
		}
	}	

	/// <summary>
	/// Starts the slide and the background fade in the same frame. Every later stage of the
	/// per-match sequence is chained from the end of AnimacionPanel.
	/// </summary>
	private void AnimationShow()
	{
		StartCoroutine (AnimacionPanel ());
		StartCoroutine (AnimacionFondo());

	}
	/// <summary>
	/// Raises fondo's alpha from 0 to 1 at a quarter of showSpeed, keeping its RGB. The curve is
	/// built here with keys (0,0) and (1,1). The alpha is applied once before the first yield, so
	/// the background is fully transparent on the frame Show runs.
	/// </summary>
	private IEnumerator AnimacionFondo()
	{
		float currentTime = 0f;

		Keyframe[] kfx = new Keyframe[2];
		kfx[0].time = 0;
		kfx[0].value = 0;
		kfx[1].time = 1f;
		kfx[1].value = 1;
		AnimationCurve animfondo = new AnimationCurve(kfx);

		float curveAmount = animfondo.Evaluate (currentTime);
		Color blanco = fondo.color;
		blanco.a = curveAmount;
		fondo.color = blanco;
		// The last step can push currentTime past 1. AnimationCurve clamps beyond its final key by
		// default, so the alpha still ends at exactly 1.
		while (currentTime < 1f) {
			currentTime += Time.deltaTime * (showSpeed*0.25f);
			curveAmount = animfondo.Evaluate (currentTime);

			blanco = fondo.color; 
			blanco.a = curveAmount;
			fondo.color = blanco;
			yield return null;
		}
		yield return null;
	}
	/// <summary>
	/// Slides the whole panel along x by the show curve, keeping its current y and setting z to 0.
	/// The exit depends on the curve value, not the time: the loop stops on the first frame the
	/// value is zero or below. If the curve starts at zero or below, the panel does not move and
	/// the next stage starts at once.
	/// </summary>
	private IEnumerator AnimacionPanel()
	{
		float currentTime = 0f;
		float curveAmount=show.Evaluate (currentTime);
		while (curveAmount > 0f) {
			currentTime += Time.deltaTime * showSpeed;
			curveAmount = show.Evaluate (currentTime);
			gameObject.GetComponent<RectTransform>().localPosition = new Vector3(curveAmount,gameObject.transform.localPosition.y,0f);
			yield return null;
		}
		// The match card and the bars start only after the slide has ended.
		StartCoroutine (AnimNextMatch ());
		StartCoroutine (AnimBarrasTabla ());
	}

	/// <summary>
	/// Staggers the bar slides so the second pair trails the first by 0.2 s. The coroutine itself
	/// ends right after starting the second pair.
	/// </summary>
	private IEnumerator AnimBarrasTabla()
	{
		StartCoroutine (AnimBarrasVerdesYRojas (barraVerde1)); 
		StartCoroutine (AnimBarrasVerdesYRojas (barraRoja1));
		yield return new WaitForSeconds (0.2f);
		StartCoroutine (AnimBarrasVerdesYRojas (barraVerde2));
		StartCoroutine (AnimBarrasVerdesYRojas (barraRoja2));
	}
	/// <summary>
	/// Staggers the match card by 0.2 s per step: panelvs at 0 s, names at 0.2 s, shirts at 0.4 s
	/// and lines at 0.6 s, with the local and visitor piece of each pair together. WaitForSeconds
	/// uses scaled time, so a time scale of 0 holds the sequence.
	/// </summary>
	private IEnumerator AnimNextMatch()
	{
		StartCoroutine (NextMatchShow ());
		yield return new WaitForSeconds (0.2f);
		StartCoroutine (Nombrelocal ());
		StartCoroutine (NombreVisit ());
		yield return new WaitForSeconds (0.2f);
		StartCoroutine (Camisetalocal ());
		StartCoroutine (CamisetaVisit ());
		yield return new WaitForSeconds (0.2f);
		StartCoroutine(LineaLocal());
		StartCoroutine(LineaVisit());
	}

	/// <summary>
	/// Drops panelvs from local y 462 to 0, with x and z at 0, at speedanimCamisetas. When the drop
	/// ends it starts the arrow fade, which then keeps looping.
	/// </summary>
	private IEnumerator NextMatchShow()
	{
		panelvs.SetActive (true);
		float currentTime = 0f;

		Keyframe[] kfx = new Keyframe[2];
		kfx[0].time = 0;
		kfx[0].value = 462;
		kfx[1].time = 1f;
		kfx[1].value = 0;
		AnimationCurve animpanel = new AnimationCurve(kfx);

		float curveAmount = animpanel.Evaluate (currentTime);	
		while (currentTime < 1f) {
			currentTime += Time.deltaTime * speedanimCamisetas;
			curveAmount = animpanel.Evaluate (currentTime);
			panelvs.transform.localPosition = new Vector3(0,curveAmount,0);
			yield return null;
		}
		StartCoroutine (AnimFlechitas1 ());
	}
	/// <summary>
	/// Slides the local shirt along x by posCamisteas at a fixed y of -33. The loop stops once
	/// currentTime reaches 1, so only the curve's span from 0 to 1 is used.
	/// </summary>
	private IEnumerator Camisetalocal()
	{
		camisetaEquipoLocal.gameObject.SetActive (true);
		float currentTime = 0f;
		float curveAmount = posCamisteas.Evaluate (currentTime);
		while (currentTime < 1f) {
			currentTime += Time.deltaTime * speedanimCamisetas;
			curveAmount = posCamisteas.Evaluate (currentTime);
			camisetaEquipoLocal.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(curveAmount,-33f,0);
			yield return null;
		}
	}
	/// <summary>
	/// Slides the local name the same way at a fixed y of 95; it starts 0.2 s before the shirt.
	/// </summary>
	private IEnumerator Nombrelocal()
	{
		nombreEquipoLocal.gameObject.SetActive (true);
		float currentTime = 0f;
		float curveAmount = posCamisteas.Evaluate (currentTime);
		while (currentTime < 1f) {
			currentTime += Time.deltaTime * speedanimCamisetas;
			curveAmount = posCamisteas.Evaluate (currentTime);
			nombreEquipoLocal.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(curveAmount,95f,0);
			yield return null;
		}
	}
	/// <summary>
	/// Slides the local line the same way at a fixed y of -132; it starts last of the local pieces.
	/// </summary>
	private IEnumerator LineaLocal()
	{
		lineaEquipoLocal.gameObject.SetActive (true);
		float currentTime = 0f;
		float curveAmount = posCamisteas.Evaluate (currentTime);
		while (currentTime < 1f) {
			currentTime += Time.deltaTime * speedanimCamisetas;
			curveAmount = posCamisteas.Evaluate (currentTime);
			lineaEquipoLocal.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(curveAmount,-132,0);
			yield return null;
		}
	}
	/// <summary>
	/// Mirror image of Camisetalocal: the curve value is negated, so a curve running from 300 to
	/// 100 moves the visitor shirt from -300 to -100.
	/// </summary>
	private IEnumerator CamisetaVisit()
	{
		camisetaEquipoVisit.gameObject.SetActive (true);
		float currentTime = 0f;
		float curveAmount = posCamisteas.Evaluate (currentTime);
		while (currentTime < 1f) {
			currentTime += Time.deltaTime * speedanimCamisetas;
			curveAmount = posCamisteas.Evaluate (currentTime);
			camisetaEquipoVisit.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(curveAmount*-1,-33f, 0);
			yield return null;
		}
	}
	/// <summary>
	/// Mirror image of Nombrelocal, at the same fixed y of 95.
	/// </summary>
	private IEnumerator NombreVisit()
	{
		nombreEquipoVisit.gameObject.SetActive (true);
		float currentTime = 0f;
		float curveAmount = posCamisteas.Evaluate (currentTime);
		while (currentTime < 1f) {
			currentTime += Time.deltaTime * speedanimCamisetas;
			curveAmount = posCamisteas.Evaluate (currentTime);
			nombreEquipoVisit.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(curveAmount*-1,95f,0);
			yield return null;
		}
	}
	/// <summary>
	/// Mirror image of LineaLocal, at the same fixed y of -132.
	/// </summary>
	private IEnumerator LineaVisit()
	{
		lineaEquipoVisit.gameObject.SetActive (true);
		float currentTime = 0f;
		float curveAmount = posCamisteas.Evaluate (currentTime);
		while (currentTime < 1f) {
			currentTime += Time.deltaTime * speedanimCamisetas;
			curveAmount = posCamisteas.Evaluate (currentTime);
			lineaEquipoVisit.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(curveAmount*-1,-132,0);
			yield return null;
		}
	}


	/// <summary>
	/// Fades the arrows out once, from index 3 toward index 0, using alphas 1, 0.66, 0.33 and 0,
	/// and writes one frame every flechasSpeed seconds. After the first frame indices 0 to 2 are
	/// opaque and index 3 is at 0.66; by the sixth frame all are transparent. Left and right arrows
	/// always share the same value. The coroutine then hands off to the looping AnimFlechitas2.
	/// </summary>
	private IEnumerator AnimFlechitas1()
	{
		Color blanco1 = Color.white;
		blanco1.a = 0f;
		Color blanco2= Color.white;
		blanco2.a = 0.33f;
		Color blanco3 = Color.white;
		blanco3.a = 0.66f;

		// Each pass of this loop writes the same indices 0 to 3, so the frame is identical
		// whatever the length of flechitasL. With an empty flechitasL nothing is written, but the
		// waits still happen.
		for (int i = 0; i < flechitasL.Length; i++) {
			flechitasL [0].color = Color.white;
			flechitasR [0].color = Color.white;
			flechitasL [1].color = Color.white;
			flechitasR [1].color = Color.white;
			flechitasL [2].color = Color.white;
			flechitasR [2].color = Color.white;
			flechitasL [3].color = blanco3;
			flechitasR [3].color = blanco3;
		}
		yield return new WaitForSeconds(flechasSpeed);
		for (int i = 0; i < flechitasL.Length; i++) {
			flechitasL [0].color = Color.white;
			flechitasR [0].color = Color.white;
			flechitasL [1].color = Color.white;
			flechitasR [1].color = Color.white;
			flechitasL [2].color = blanco3;
			flechitasR [2].color = blanco3;
			flechitasL [3].color = blanco2;
			flechitasR [3].color = blanco2;
		}
		yield return new WaitForSeconds(flechasSpeed);
		for (int i = 0; i < flechitasL.Length; i++) {
			flechitasL [0].color = Color.white;
			flechitasR [0].color = Color.white;
			flechitasL [1].color = blanco3;
			flechitasR [1].color = blanco3;
			flechitasL [2].color = blanco2;
			flechitasR [2].color = blanco2;
			flechitasL [3].color = blanco1;
			flechitasR [3].color = blanco1;
		}
		yield return new WaitForSeconds(flechasSpeed);
		for (int i = 0; i < flechitasL.Length; i++) {
			flechitasL [0].color = blanco3;
			flechitasR [0].color = blanco3;
			flechitasL [1].color = blanco2;
			flechitasR [1].color = blanco2;
			flechitasL [2].color = blanco1;
			flechitasR [2].color = blanco1;
			flechitasL [3].color = blanco1;
			flechitasR [3].color = blanco1;
		}
		yield return new WaitForSeconds(flechasSpeed);
		for (int i = 0; i < flechitasL.Length; i++) {
			flechitasL [0].color = blanco2;
			flechitasR [0].color = blanco2;
			flechitasL [1].color = blanco1;
			flechitasR [1].color = blanco1;
			flechitasL [2].color = blanco1;
			flechitasR [2].color = blanco1;
			flechitasL [3].color = blanco1;
			flechitasR [3].color = blanco1;
		}
		yield return new WaitForSeconds(flechasSpeed);
		for (int i = 0; i < flechitasL.Length; i++) {
			flechitasL [0].color = blanco1;
			flechitasR [0].color = blanco1;
			flechitasL [1].color = blanco1;
			flechitasR [1].color = blanco1;
			flechitasL [2].color = blanco1;
			flechitasR [2].color = blanco1;
			flechitasL [3].color = blanco1;
			flechitasR [3].color = blanco1;
		}

		yield return new WaitForSeconds(flechasSpeed);
		StartCoroutine (AnimFlechitas2 ());
	}
	/// <summary>
	/// Moves an opaque highlight from index 3 down to index 0, with a trail fading to 0.66 and then
	/// 0.33 behind it, and ends with every arrow transparent. Each of the seven frames is held for
	/// flechasSpeed seconds, so one sweep lasts 7 × flechasSpeed, e.g. 0.7 s at 0.1.
	/// </summary>
	private IEnumerator AnimFlechitas2()
	{
		Color blanco1 = Color.white;
		blanco1.a = 0f;
		Color blanco2= Color.white;
		blanco2.a = 0.33f;
		Color blanco3 = Color.white;
		blanco3.a = 0.66f;

		for (int i = 0; i < flechitasL.Length; i++) {
			flechitasL [0].color = blanco1;
			flechitasR [0].color = blanco1;
			flechitasL [1].color = blanco1;
			flechitasR [1].color = blanco1;
			flechitasL [2].color = blanco1;
			flechitasR [2].color = blanco1;
			flechitasL [3].color = Color.white;
			flechitasR [3].color = Color.white;
		}
		yield return new WaitForSeconds(flechasSpeed);
		for (int i = 0; i < flechitasL.Length; i++) {
			flechitasL [0].color = blanco1;
			flechitasR [0].color = blanco1;
			flechitasL [1].color = blanco1;
			flechitasR [1].color = blanco1;
			flechitasL [2].color = Color.white;
			flechitasR [2].color = Color.white;
			flechitasL [3].color = blanco3;
			flechitasR [3].color = blanco3;
		}
		yield return new WaitForSeconds(flechasSpeed);
		for (int i = 0; i < flechitasL.Length; i++) {
			flechitasL [0].color = blanco1;
			flechitasR [0].color = blanco1;
			flechitasL [1].color = Color.white;
			flechitasR [1].color = Color.white;
			flechitasL [2].color = blanco3;
			flechitasR [2].color = blanco3;
			flechitasL [3].color = blanco2;
			flechitasR [3].color = blanco2;
		}
		yield return new WaitForSeconds(flechasSpeed);
		for (int i = 0; i < flechitasL.Length; i++) {
			flechitasL [0].color = Color.white;
			flechitasR [0].color = Color.white;
			flechitasL [1].color = blanco3;
			flechitasR [1].color = blanco3;
			flechitasL [2].color = blanco2;
			flechitasR [2].color = blanco2;
			flechitasL [3].color = blanco1;
			flechitasR [3].color = blanco1;
		}
		yield return new WaitForSeconds(flechasSpeed);
		for (int i = 0; i < flechitasL.Length; i++) {
			flechitasL [0].color = blanco3;
			flechitasR [0].color = blanco3;
			flechitasL [1].color = blanco2;
			flechitasR [1].color = blanco2;
			flechitasL [2].color = blanco1;
			flechitasR [2].color = blanco1;
			flechitasL [3].color = blanco1;
			flechitasR [3].color = blanco1;
		}
		yield return new WaitForSeconds(flechasSpeed);
		for (int i = 0; i < flechitasL.Length; i++) {
			flechitasL [0].color = blanco2;
			flechitasR [0].color = blanco2;
			flechitasL [1].color = blanco1;
			flechitasR [1].color = blanco1;
			flechitasL [2].color = blanco1;
			flechitasR [2].color = blanco1;
			flechitasL [3].color = blanco1;
			flechitasR [3].color = blanco1;
		}
		yield return new WaitForSeconds(flechasSpeed);
		for (int i = 0; i < flechitasL.Length; i++) {
			flechitasL [0].color = blanco1;
			flechitasR [0].color = blanco1;
			flechitasL [1].color = blanco1;
			flechitasR [1].color = blanco1;
			flechitasL [2].color = blanco1;
			flechitasR [2].color = blanco1;
			flechitasL [3].color = blanco1;
			flechitasR [3].color = blanco1;
		}

		yield return new WaitForSeconds(flechasSpeed);
		// Restarts itself as a new coroutine, so the sweep repeats until OnDisable's
		// StopAllCoroutines ends it.
		StartCoroutine (AnimFlechitas2 ());

	}

	/// <summary>
	/// Places the panel at the x the show curve gives at time 0, the point AnimacionPanel starts
	/// from, with no animation; y is kept and z is set to 0.
	/// </summary>
	private void AnimationNoAparecer()
	{
		float currentTime = 0f;
		float curveAmount = show.Evaluate (currentTime);
		GetComponent<RectTransform>().localPosition = new Vector3(curveAmount,gameObject.transform.localPosition.y,0);
	}

	// POST-MATCH


	public void ShowPostPartido()
	{



		// Post-match variant: it refreshes the table with the same ranking steps but starts no
		// coroutine and recolours nothing. It also leaves the bars and the match card untouched,
		// so they keep their earlier state.
		gameObject.SetActive (true);


		equipos = 16;
		DeterminarOrden(); 

		for (int i = 0; i < equipos; i++) {
			ocupado [i] = false;
		}
		ColocarTabla ();
		AnimationNoAparecer ();
	}



	/// <summary>
	/// Shows a bar and slides it from local x -1050 to 0, with y and z forced to 0. The rate is
	/// fixed at 1.5, so the slide takes about 1/1.5 ≈ 0.67 s regardless of showSpeed.
	/// </summary>
	private IEnumerator AnimBarrasVerdesYRojas(Image barra)
	{
		barra.gameObject.SetActive (true);

		float currentTime = 0f;

		Keyframe[] kfx = new Keyframe[2];
		kfx[0].time = 0;
		kfx[0].value = -1050;
		kfx[1].time = 1f;
		kfx[1].value = 0;
		AnimationCurve animpanel = new AnimationCurve(kfx);

		float curveAmount = animpanel.Evaluate (currentTime);	
		while (currentTime < 1f) {
			currentTime += Time.deltaTime * 1.5f;
			curveAmount = animpanel.Evaluate (currentTime);
			barra.rectTransform.localPosition = new Vector3(curveAmount,0,0);
			yield return null;
		}
	}

	private void Update()
	{
	}
	/// <summary>
	/// Stops every running coroutine of this component, including the self-restarting arrow loop,
	/// and then sets the arrows back to opaque white. flechitasR must be at least as long as
	/// flechitasL. Positions and the bars are not reset here; the Show methods hide them and slide
	/// them in again.
	/// </summary>
	void OnDisable()
	{
		StopAllCoroutines ();
		for (int i = 0; i < flechitasL.Length; i++) {
			flechitasL [i].color = Color.white;
			flechitasR [i].color = Color.white;
		}
	}

}
