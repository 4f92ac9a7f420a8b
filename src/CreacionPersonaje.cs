using UnityEngine;

/// <summary>
/// Character creation, opened by PanelInicioJuego.ButtonOk once the name and shirt number are in.
/// The player picks a skin, a hair style, a hair colour and boots; Aceptar then reveals the five
/// club offers that PanelInicioJuego filled in at Start.
/// </summary>
public class CreacionPersonaje : MonoBehaviour {

	public PanelInicioJuego panelInicio;
	/// <summary>
	/// Texture names under Resources/Pieles and Resources/Botas, as GamePersistentData stores them.
	/// </summary>
	public string[] pieles;
	public string[] botas;
	public Color[] colores;
	/// <summary>
	/// The body the menu builds the avatar from; GamePersistentData.Cuerpo being set is what makes
	/// MainMenuManager build it.
	/// </summary>
	public GameObject cuerpoPrefab;

	/// <summary>
	/// Starts from the first skin, hair style 1, the first colour and the first boots, so a player
	/// who accepts at once still has a complete look.
	/// </summary>
	public void Show() {
		gameObject.SetActive(true);
		Singleton<GameManager>.Instance.GamePersistentData.Cuerpo = cuerpoPrefab;
		ElegirPiel(0);
		ElegirPelo(1);
		ElegirColor(0);
		ElegirBotas(0);
	}

	public void ElegirPiel(int piel) {
		Singleton<GameManager>.Instance.GamePersistentData.Textura = pieles[piel];
	}

	/// <summary>
	/// Hair styles use GameManager.LoadPelo's 1-based index.
	/// </summary>
	public void ElegirPelo(int pelo) {
		Singleton<GameManager>.Instance.GamePersistentData.PeloIndex = pelo;
	}

	public void ElegirColor(int color) {
		Singleton<GameManager>.Instance.GamePersistentData.Color = colores[color];
	}

	public void ElegirBotas(int bota) {
		Singleton<GameManager>.Instance.GamePersistentData.Botas = botas[bota];
	}

	public void Aceptar() {
		Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectBoton);
		gameObject.SetActive(false);
		panelInicio.panelBotones.SetActive(true);
		panelInicio.panelTextoFichajes.SetActive(true);
	}
}
