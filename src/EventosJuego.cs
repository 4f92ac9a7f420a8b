using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// The game event that can take the place of a match when Play is pressed: a briefcase of money
/// offered to the player before the round's match. Accepting pays the money and sets
/// GameManager.maletin; the match is played either way. After the match MatchSimulation sets
/// maletinFail when the player still played well, and the main menu then calls PostEventMaletin,
/// which leads to the briefcase edition of the newspaper.
/// </summary>
public class EventosJuego : MonoBehaviour {

	public MainMenuManager mainmenu;
	public PanelPrePartido previo;

	public Text descripcion;
	public Text dineroMaletin;

	// Money in the briefcase.
	public int dinero;

	public void Show()
	{
		gameObject.SetActive (true);
		descripcion.text = Localization.GetString (Singleton<GameManager>.Instance.GameLanguage, "Eventos.Maletin").ToUpper ();
		dineroMaletin.text = "+" + dinero;
	}

	/// <summary>
	/// Takes the briefcase: the money goes to Coins at once and the round's match follows.
	/// </summary>
	public void Aceptar()
	{
		Singleton<AudioManager>.Instance.PlaySoundEffect (Singleton<AudioManager>.Instance.effectBoton);
		Singleton<GameManager>.Instance.maletin = true;
		Singleton<GameManager>.Instance.GamePersistentData.Coins += dinero;
		mainmenu.topBar.HacerAnimacionCobrarEvento (dinero);
		Singleton<GameManager>.Instance.SaveData ();
		IrAlPartido ();
	}

	/// <summary>
	/// Turns the briefcase down: the round's match follows as usual.
	/// </summary>
	public void Rechazar()
	{
		Singleton<AudioManager>.Instance.PlaySoundEffect (Singleton<AudioManager>.Instance.effectBoton);
		Singleton<GameManager>.Instance.maletin = false;
		IrAlPartido ();
	}

	private void IrAlPartido()
	{
		gameObject.SetActive (false);
		previo.Show ();
	}

	/// <summary>
	/// Called by the main menu after a briefcase match that went wrong (maletinFail). Clearing the
	/// flag first means the next return from a match takes the normal post-match path.
	/// </summary>
	public void PostEventMaletin()
	{
		Singleton<GameManager>.Instance.maletinFail = false;
		mainmenu.DespuesDeMaletinFail ();
	}
}
