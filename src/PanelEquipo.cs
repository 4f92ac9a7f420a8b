using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Team panel, opened by main-menu button 3: the player's club, its division, its country and its
/// place in the table.
/// </summary>
public class PanelEquipo : MonoBehaviour {

	public Text nombre;
	public Text division;
	public Text pais;
	public Text posicion;

	public void Show() {
		gameObject.SetActive(true);
		// Team is 1-based, as everywhere else.
		int equipo = Singleton<GameManager>.Instance.GamePersistentData.Team - 1;
		nombre.text = Singleton<GameManager>.Instance.ligaJugador[equipo].Name.ToUpper();
		division.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Inicio.Division") + " " + Singleton<GameManager>.Instance.ligaJugador[equipo].Division;
		// The league name doubles as the country's string key.
		pais.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, Singleton<GameManager>.Instance.ligaJugador[equipo].LeagueName).ToUpper();
		// The place is one plus the clubs with more points, the rule PanelClasificacion.DeterminarOrden
		// uses, so tied clubs share a place.
		int puesto = 1;
		for (int i = 0; i < Singleton<GameManager>.Instance.ligaJugador.Length; i++) {
			if (Singleton<GameManager>.Instance.ligaJugador[i].Puntos > Singleton<GameManager>.Instance.ligaJugador[equipo].Puntos)
				puesto++;
		}
		posicion.text = puesto.ToString();
	}
}
