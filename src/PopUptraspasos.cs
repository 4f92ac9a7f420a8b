using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Pop-up telling the player the transfer is done. It is shown after ligaJugador and Team already
/// point at the new club, so it names that club and its division.
/// </summary>
public class PopUptraspasos : MonoBehaviour {

	public Text mensaje;
	public Text equipo;

	public void ShowTraspasadoPopUp()
	{
		gameObject.SetActive (true);
		mensaje.text = Localization.GetString (Singleton<GameManager>.Instance.GameLanguage, "Traspaso.PopUp").ToUpper ();
		equipo.text = Singleton<GameManager>.Instance.ligaJugador [Singleton<GameManager>.Instance.GamePersistentData.Team - 1].Name.ToUpper ()
			+ "\n" + Localization.GetString (Singleton<GameManager>.Instance.GameLanguage, "Fichar.Division") + ": "
			+ Singleton<GameManager>.Instance.ligaJugador [Singleton<GameManager>.Instance.GamePersistentData.Team - 1].Division;
	}

	public void BotonClose()
	{
		Singleton<AudioManager>.Instance.PlaySoundEffect (Singleton<AudioManager>.Instance.effectBoton);
		gameObject.SetActive (false);
	}
}
