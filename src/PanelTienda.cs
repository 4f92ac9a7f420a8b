/*
 * Drives a shop screen with four sections: equipment, drinks, luxury and real money. Each section
 * is opened from a top-level button by a coroutine that fades the other three buttons out with the
 * desvanecimiento curve, hides them and sets their colour back to white, then slides in that
 * section's content and, for equipment and luxury, a row of sub-buttons. Every animation evaluates
 * an AnimationCurve at a time that advances by Time.deltaTime times a speed, so the curve values
 * are used directly as local positions or alpha. The shared seccionAbierta flag turns each section
 * button into a toggle: while it is false a press opens the section, and while it is true the
 * press runs AnimarAtrasTienda, which replays the chain from time 1 back to 0 and shows the
 * buttons again. The three Show methods activate the object, reset the section panels, refresh
 * purchase state and start the entry animations.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Every animation is a coroutine started on this component, and Unity refuses StartCoroutine on an
/// inactive GameObject, so each Show method calls SetActive(true) before it starts any of them.
/// </summary>
public class PanelTienda : MonoBehaviour {

	/// <summary>
	/// panelBotas, panelPelo and panelAccesorios are the equipment subpanels; BotonBotas, BotonPelo
	/// and BotonAccesorios keep exactly one of the three active.
	/// </summary>
	public GameObject panelEquipamiento, panelBotas, panelPelo, panelAccesorios;
	public GameObject panelBebidas;
	/// <summary>
	/// panelVehiculos, panelCasas and panelLujoExtremo are switched one at a time by their Boton
	/// handlers, and AnimacionPanelLujo turns panelVehiculos on when luxury opens, so it is the
	/// default.
	/// </summary>
	public GameObject panelLujo, panelVehiculos, panelCasas, panelLujoExtremo;
	public GameObject panelDineroReal;
	/// <summary>
	/// Each of these four buttons needs an Image on itself and children named "Text" and "Image"
	/// carrying Text and Image components; the FindChild lookups in the fade coroutines and
	/// ResetPos throw NullReferenceException if any of them is missing.
	/// </summary>
	public GameObject botonEquipamiento, botonBebidas, botonLujo, botonDinerReal;
	/// <summary>
	/// panelBotonesEquipo and panelBotonesLujo are the sub-button rows moved along y by
	/// desplazaarBotonesSecundarios; the panelConObjectos objects are moved along y by
	/// desplazarTienda.
	/// </summary>
	public GameObject panelBotonesEquipo, panelBotonesLujo;
	public GameObject panelConObjectosEquipamiento, panelConObjectosLujo;
	/// <summary>
	/// desvanecimiento supplies alpha: the opening fades run it from 0 to 1, and the back fades and
	/// AnimacionFondo run it from 1 to 0. Each desplazarBoton curve supplies the y of the button
	/// that stays while the others fade. Their key values are local units, because they are written
	/// straight into localPosition.
	/// </summary>
	public AnimationCurve desplazarBotonBebidas, desplazarBotonLujo, desplazarBotonDineroReal, desvanecimiento, desplazaarBotonesSecundarios, desplazarTienda;
	/// <summary>
	/// Each speed multiplies Time.deltaTime, so an animation that runs from 0 to 1 takes about
	/// 1/speed seconds; with speedMovimientoTienda at 2, for example, a panel slide lasts about 0.5
	/// s. speedDesvanecimiento also times every step of the back animation.
	/// </summary>
	public float speedDesplazamientoboton, speedDesvanecimiento, speedMovimientoBoton, speedMovimientoTienda;
	/// <summary>
	/// This flag becomes true as soon as a section button starts its animation, not when the
	/// animation ends. AnimarAtrasTienda, DeshacerMovimientoTienda and ShowDesdeMainMenu set it to
	/// false, while ShowDedeTopBar and ShowDesdeAccesorios leave it as it is.
	/// </summary>
	bool seccionAbierta = false;
	/// <summary>
	/// SaberQueEstaComprado is called on equipo whenever the shop is shown and whenever equipment
	/// opens, and on lujo whenever luxury opens.
	/// </summary>
	public Equipamiento equipo;
	public Lujo lujo;

	/// <summary>
	/// AnimacionPanel loops until show returns a value of 0 or more. showSpeed also drives
	/// AnimacionFondo at 0.3 of its value, so with showSpeed 1 the background fade lasts about
	/// 1/0.3 ≈ 3.3 s.
	/// </summary>
	public AnimationCurve show; 
	public float showSpeed;

	//Music
	public AudioClip musicTienda;

	//Background
	public UnityEngine.UI.Image fondo;

	/// <summary>
	/// The three Delay coroutines run their curves from time 0 to 2, so a delaySpeed of 1 takes
	/// about 2 s and a delaySpeed of 4 about 0.5 s.
	/// </summary>
	[Header("Delay Botones Tienda")]
	public float delaySpeed;
	public AnimationCurve animDelayBebidas, animDelayLujo, animDelayDineraoReal;

	[Header("Brillo Botones")]
	public ShineAnim[] shine;

	//Show
	public void ShowDesdeMainMenu () {
		Singleton<AudioManager>.Instance.PlayMusic(musicTienda, 1.5f);
		gameObject.SetActive(true);
		seccionAbierta = false;
		panelBebidas.SetActive(false);
		panelLujo.SetActive(false);
		panelDineroReal.SetActive(false);
		panelEquipamiento.SetActive(false);
		panelBotas.SetActive(true);
		panelPelo.SetActive(false);
		panelAccesorios.SetActive(false);
		equipo.SaberQueEstaComprado ();
		AnimationShow ();
		Singleton<GameManager>.Instance.AnalyticsTienda ();
	}
	/// <summary>
	/// There are two paths. If the shop is already visible, nothing is rebuilt. If it is hidden,
	/// the main menu is put away, the shop is activated and the real money section is opened
	/// directly, without AnimationShow, so neither the panel slide-in nor the background fade runs
	/// on this path.
	/// </summary>
	public void ShowDedeTopBar () {
		// If the shop is already visible, real money opens only when it isn't showing. While
		// another section is open, seccionAbierta is true, and BotonDineroReal goes back to the list
		// instead.
		if (gameObject.activeInHierarchy) {
			if (!panelDineroReal.activeInHierarchy) {
				BotonDineroReal ();
			}
		}
		else {
			// GameObject.Find only returns active objects, so "PanelPrincipal" must be active here
			// or the GetComponent call throws.
			MainMenuManager main = GameObject.Find ("PanelPrincipal").GetComponent<MainMenuManager> ();
			Singleton<AudioManager>.Instance.PlayMusic(musicTienda, 2f);
			// AtrasCuandoPlay runs when any of these five menus is open; otherwise
			// EsconderBotonesNew runs instead.
			if(main.menuEntrenar.gameObject.activeInHierarchy ||
				main.menuEquipo.gameObject.activeInHierarchy ||
				main.menuJugador.gameObject.activeInHierarchy ||
				main.menuLiga.gameObject.activeInHierarchy || 
				main.menuTienda.gameObject.activeInHierarchy){
					main.AtrasCuandoPlay ();
			}
			else{
				main.EsconderBotonesNew();
			}
			// The object is activated before the panels are reset and before BotonDineroReal, so
			// that call can start its coroutine.
			gameObject.SetActive (true);
			panelBebidas.SetActive(false);
			panelLujo.SetActive(false);
			panelEquipamiento.SetActive(false);
			panelDineroReal.SetActive(false);
			equipo.SaberQueEstaComprado ();
			main.panelBloqueBotones.SetActive (true);
			// If seccionAbierta was left true, this call goes to AnimarAtrasTienda instead. With
			// every section panel off, that only clears the flag, and nothing opens.
			BotonDineroReal ();
		}
			// Analytics are recorded on both paths, including when the shop was already visible.
			Singleton<GameManager>.Instance.AnalyticsTienda ();
	}
	/// <summary>
	/// Does nothing if the shop is already visible. Unlike ShowDedeTopBar, it calls AtrasCuandoPlay
	/// without checking which menu is open, and it closes the player's equipment panel before the
	/// shop animates in.
	/// </summary>
	public void ShowDesdeAccesorios (){
		if (!gameObject.activeInHierarchy) {
			MainMenuManager main = GameObject.Find ("PanelPrincipal").GetComponent<MainMenuManager> ();
			Singleton<AudioManager>.Instance.PlayMusic(musicTienda, 2f);
			GameObject.Find ("PanelPrincipal").GetComponent<MainMenuManager> ().AtrasCuandoPlay ();
			gameObject.SetActive (true);
			panelBebidas.SetActive(false);
			panelLujo.SetActive(false);
			panelEquipamiento.SetActive(false);
			panelDineroReal.SetActive(false);
			equipo.SaberQueEstaComprado ();
			main.menuJugador.panelEquip.CloseParaTienda ();
			main.panelBloqueBotones.SetActive (true);
			AnimationShow ();
			// Before the equipment section opens, the equipment button is made fully opaque white.
			botonEquipamiento.GetComponent<Image> ().color = Color.white;
			// This starts AnimacionPanelEquipacion in the same frame as the coroutines of
			// AnimationShow, so the section opens while the shop slides in. It opens only if
			// seccionAbierta was already false.
			BotonEquipamiento ();
			Singleton<GameManager>.Instance.AnalyticsTienda ();
		}
	}
		
	//Botones
	public void BotonEquipamiento () {
		// The click sound plays only when effectBoton is assigned; each handler below repeats this
		// check.
		if(Singleton<AudioManager>.Instance.effectBoton != null) { Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectBoton); }
		if (seccionAbierta == false) {
			StartCoroutine(AnimacionPanelEquipacion());
			// panelBotas is not switched off here, and AnimacionPanelEquipacion turns it on again
			// at the end, so boots is the subpanel shown first.
			panelPelo.SetActive(false);
			panelAccesorios.SetActive(false);
			panelBebidas.SetActive(false);
			panelLujo.SetActive(false);
			panelDineroReal.SetActive(false);
			seccionAbierta = true;
			equipo.SaberQueEstaComprado();
			Singleton<GameManager>.Instance.AnalyticsTiendaEquipamiento();
		} else {
			AnimarAtrasTienda();
		}
	}
	/// <summary>
	/// These subpanel switches leave seccionAbierta alone and start no animation; they only choose
	/// which of the three equipment subpanels is visible.
	/// </summary>
	public void BotonBotas () {
		if(Singleton<AudioManager>.Instance.effectBoton != null) { Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectBoton); }
		panelBotas.SetActive(true);
		panelPelo.SetActive(false);
		panelAccesorios.SetActive(false);
	}
	public void BotonPelo () {
		if(Singleton<AudioManager>.Instance.effectBoton != null) { Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectBoton); }
		panelBotas.SetActive(false);
		panelPelo.SetActive(true);
		panelAccesorios.SetActive(false);
	}
	public void BotonAccesorios () {
		if(Singleton<AudioManager>.Instance.effectBoton != null) { Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectBoton); }
		panelBotas.SetActive(false);
		panelPelo.SetActive(false);
		panelAccesorios.SetActive(true);
	}
	/// <summary>
	/// Same toggle as BotonEquipamiento, but no purchase refresh runs for drinks and no sub-button
	/// row moves.
	/// </summary>
	public void BotonBebidas () {
		if(Singleton<AudioManager>.Instance.effectBoton != null) { Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectBoton); }
		if (seccionAbierta == false) {
			StartCoroutine(AnimacionPanelBebidas());
			panelEquipamiento.SetActive(false);
			panelLujo.SetActive(false);
			panelDineroReal.SetActive(false);
			seccionAbierta = true;
			Singleton<GameManager>.Instance.AnalyticsTiendaBebidas();
		} else {
			AnimarAtrasTienda();
		}
	}
	/// <summary>
	/// panelCasas and panelLujoExtremo are switched off now, and panelVehiculos is turned on when
	/// AnimacionPanelLujo ends, so luxury always opens on vehicles.
	/// </summary>
	public void BotonLujo () {
		if(Singleton<AudioManager>.Instance.effectBoton != null) { Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectBoton); }
		if (seccionAbierta == false) {
			StartCoroutine(AnimacionPanelLujo());
			panelEquipamiento.SetActive(false);
			panelBebidas.SetActive(false);
			panelCasas.SetActive(false);
			panelLujoExtremo.SetActive(false);
			panelDineroReal.SetActive(false);
			seccionAbierta = true;
			lujo.SaberQueEstaComprado ();
			Singleton<GameManager>.Instance.AnalyticsTiendaLujo();
		} else {
			AnimarAtrasTienda();
		}
	}
	/// <summary>
	/// Chooses one luxury subpanel and touches nothing else, the same way as the equipment subpanel
	/// switches.
	/// </summary>
	public void BotonVehiculos () {
		if(Singleton<AudioManager>.Instance.effectBoton != null) { Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectBoton); }
		panelVehiculos.SetActive(true);
		panelCasas.SetActive(false);
		panelLujoExtremo.SetActive(false);
	}
	public void BotonCasas () {
		if(Singleton<AudioManager>.Instance.effectBoton != null) { Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectBoton); }
		panelVehiculos.SetActive(false);
		panelCasas.SetActive(true);
		panelLujoExtremo.SetActive(false);
	}
	public void BotonLujoExtremo () {
		if(Singleton<AudioManager>.Instance.effectBoton != null) { Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectBoton); }
		panelVehiculos.SetActive(false);
		panelCasas.SetActive(false);
		panelLujoExtremo.SetActive(true);
	}
	/// <summary>
	/// Same toggle as the other section buttons. ShowDedeTopBar uses it as its way into the real
	/// money section.
	/// </summary>
	public void BotonDineroReal () {
		if(Singleton<AudioManager>.Instance.effectBoton != null) { Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectBoton); }
		if (seccionAbierta == false) {
			StartCoroutine(AnimacionPanelDineroReal());
			panelEquipamiento.SetActive(false);
			panelBebidas.SetActive(false);
			panelLujo.SetActive(false);
			seccionAbierta = true;
			Singleton<GameManager>.Instance.AnalyticsTiendaExtras();
		} else {
			AnimarAtrasTienda();
		}
	}

	//Animaciones
	void AnimationShow () {
		StartCoroutine (AnimacionPanel ());
		StartCoroutine (DelayBotonBebidas ());
		StartCoroutine (DelayBotonLujo ());
		StartCoroutine (DelayBotonDineroReal ());
		StartCoroutine (AnimacionFondo ());
	}
	/// <summary>
	/// The alpha from desvanecimiento at time 1 is applied before the first yield, so the
	/// background starts at that value on the first frame. The time then counts down to 0, and only
	/// the alpha of fondo changes; its RGB stays as it is.
	/// </summary>
	IEnumerator AnimacionFondo () {
		float currentTime = 1;
		float curveAmount=desvanecimiento.Evaluate(currentTime);
		Color white = fondo.color;
		white.a = curveAmount;
		fondo.color = white;
		while (currentTime > 0) {
			currentTime-=Time.deltaTime*(showSpeed*0.3f);
			curveAmount=desvanecimiento.Evaluate(currentTime);
			white = fondo.color;
			white.a = curveAmount;
			fondo.color = white;
			yield return null;
		}
		yield return null;
	}
	/// <summary>
	/// If show(0) is already 0 or more, the loop never runs and the position is untouched. The loop
	/// stops on the first frame whose value is 0 or more, so x ends at that value rather than at
	/// exactly 0, for example 3.2 if the curve passes 0 between two frames.
	/// </summary>
	IEnumerator AnimacionPanel(){
		float currentTime = 0;
		float curveAmount=show.Evaluate(currentTime);
		while(curveAmount<0){
			currentTime+=Time.deltaTime*showSpeed;
			curveAmount=show.Evaluate(currentTime);
			// Only x follows the curve. y keeps its local value.
			gameObject.GetComponent<RectTransform>().localPosition=new Vector3(curveAmount,gameObject.transform.localPosition.y,0);
			yield return null;
		}
	}
	/// <summary>
	/// x follows animDelayBebidas, while y stays at 183.125, the same y that ResetPos gives this
	/// button. botonEquipamiento has no delay coroutine.
	/// </summary>
	IEnumerator DelayBotonBebidas(){
		float currentTime = 0;
		float curveAmount=animDelayBebidas.Evaluate(currentTime);
		// The time is increased before the curve is read, so the last frame evaluates the curve
		// slightly past 2, for example at 2.03.
		while(currentTime<2){
			currentTime+=Time.deltaTime*delaySpeed;
			curveAmount=animDelayBebidas.Evaluate(currentTime);
			botonBebidas.GetComponent<RectTransform>().localPosition=new Vector3(curveAmount,183.125f,0);
			yield return null;
		}
	}
	/// <summary>
	/// Same pattern for the luxury button, with y held at -183.125 to match ResetPos.
	/// </summary>
	IEnumerator DelayBotonLujo(){
		float currentTime = 0;
		float curveAmount=animDelayLujo.Evaluate(currentTime);
		while(currentTime<2){
			currentTime+=Time.deltaTime*delaySpeed;
			curveAmount=animDelayLujo.Evaluate(currentTime);
			botonLujo.GetComponent<RectTransform>().localPosition=new Vector3(curveAmount,-183.125f,0);
			yield return null;
		}
	}
	/// <summary>
	/// Same pattern for the real money button, with y held at -550 to match ResetPos.
	/// </summary>
	IEnumerator DelayBotonDineroReal(){
		float currentTime = 0;
		float curveAmount=animDelayDineraoReal.Evaluate(currentTime);
		while(currentTime<2){
			currentTime+=Time.deltaTime*delaySpeed;
			curveAmount=animDelayDineraoReal.Evaluate(currentTime);
			botonDinerReal.GetComponent<RectTransform>().localPosition=new Vector3(curveAmount,-550,0);
			yield return null;
		}
	}
	/// <summary>
	/// Opening equipment: the three other buttons fade together. All nine graphics, meaning each
	/// button's Image and its Text and Image children, take one Color copied from the Image of
	/// botonBebidas, so they share its RGB while the alpha follows the curve.
	/// </summary>
	IEnumerator AnimacionPanelEquipacion () {
		float currentTime = 0;
		float curveAmount = desvanecimiento.Evaluate (currentTime);
		Color blanco = botonBebidas.GetComponent<Image>().color;
		Text textBebidas = botonBebidas.transform.FindChild ("Text").GetComponent<Text> ();
		Image imageBebidas = botonBebidas.transform.FindChild ("Image").GetComponent<Image> ();
		Text textLujo = botonLujo.transform.FindChild ("Text").GetComponent<Text> ();
		Image imageLujo = botonLujo.transform.FindChild ("Image").GetComponent<Image> ();
		Text textDineroReal = botonDinerReal.transform.FindChild ("Text").GetComponent<Text> ();
		Image imageDineroReal = botonDinerReal.transform.FindChild ("Image").GetComponent<Image> ();
		// The time is increased before each evaluation, so the first frame already reads the curve
		// at deltaTime times speedDesvanecimiento, and the last frame can read it slightly past 1.
		while (currentTime < 1) {
			currentTime += Time.deltaTime * speedDesvanecimiento;
			curveAmount = desvanecimiento.Evaluate (currentTime);
			blanco.a = curveAmount;
			botonBebidas.GetComponent<Image> ().color = blanco;
			textBebidas.color = blanco;
			imageBebidas.color = blanco;
			botonLujo.GetComponent<Image> ().color = blanco;
			textLujo.color = blanco;
			imageLujo.color = blanco;
			botonDinerReal.GetComponent<Image> ().color = blanco;
			textDineroReal.color = blanco;
			imageDineroReal.color = blanco;
			yield return null;
		}
		// The buttons are deactivated first and then set back to white, so they are opaque again
		// the next time something activates them.
		botonBebidas.SetActive (false);
		botonLujo.SetActive (false);
		botonDinerReal.SetActive (false);
		botonBebidas.GetComponent<Image> ().color = Color.white;
		textBebidas.color = Color.white;
		imageBebidas.color = Color.white;
		botonLujo.GetComponent<Image> ().color = Color.white;
		textLujo.color = Color.white;
		imageLujo.color = Color.white;
		botonDinerReal.GetComponent<Image> ().color = Color.white;
		textDineroReal.color = Color.white;
		imageDineroReal.color = Color.white;
		// StartCoroutine runs each slide up to its first yield, so the first slide positions are
		// applied before panelEquipamiento is activated, and the panel appears already at its
		// starting offset.
		StartCoroutine (DesplegueBotonesEquipacion ());
		StartCoroutine (DespleguePanelEquipacion ());
		panelEquipamiento.SetActive (true);
		panelBotas.SetActive (true);
	}
	/// <summary>
	/// Moves the equipment sub-button row along y and keeps x at 0; it runs side by side with the
	/// content slide at its own speed.
	/// </summary>
	IEnumerator DesplegueBotonesEquipacion () {
		float currentTime = 0;
		float curveAmount = desplazaarBotonesSecundarios.Evaluate (currentTime);
		while (currentTime < 1) {
			currentTime += Time.deltaTime * speedMovimientoBoton;
			curveAmount = desplazaarBotonesSecundarios.Evaluate (currentTime);
			panelBotonesEquipo.transform.localPosition = new Vector3 (0, curveAmount, 0);
			yield return null;
		}
	}
	/// <summary>
	/// Moves the equipment content along y with desplazarTienda at speedMovimientoTienda.
	/// </summary>
	IEnumerator DespleguePanelEquipacion () {
		float currentTime = 0;
		float curveAmount = desplazarTienda.Evaluate (currentTime);
		while (currentTime < 1) {
			currentTime += Time.deltaTime * speedMovimientoTienda;
			curveAmount = desplazarTienda.Evaluate (currentTime);
			panelConObjectosEquipamiento.transform.localPosition = new Vector3 (0, curveAmount, 0);
			yield return null;
		}
	}
	/// <summary>
	/// Drinks differs from equipment: botonBebidas stays and moves along y on desplazarBotonBebidas
	/// while the other three fade, and there is no sub-button row. The shared Color comes from the
	/// Image of botonEquipamiento.
	/// </summary>
	IEnumerator AnimacionPanelBebidas () {
		float currentTime = 0;
		float curveAmountDes = desvanecimiento.Evaluate (currentTime);
		float curveAmountMov = desplazarBotonBebidas.Evaluate (currentTime);
		Color blanco = botonEquipamiento.GetComponent<Image>().color;
		Text textEquipo = botonEquipamiento.transform.FindChild ("Text").GetComponent<Text> ();
		Image imageEquipo = botonEquipamiento.transform.FindChild ("Image").GetComponent<Image> ();
		Text textLujo = botonLujo.transform.FindChild ("Text").GetComponent<Text> ();
		Image imageLujo = botonLujo.transform.FindChild ("Image").GetComponent<Image> ();
		Text textDineroReal = botonDinerReal.transform.FindChild ("Text").GetComponent<Text> ();
		Image imageDineroReal = botonDinerReal.transform.FindChild ("Image").GetComponent<Image> ();
		while (currentTime < 1) {
			currentTime += Time.deltaTime * speedDesvanecimiento;
			curveAmountDes = desvanecimiento.Evaluate (currentTime);
			curveAmountMov = desplazarBotonBebidas.Evaluate (currentTime);
			blanco.a = curveAmountDes;
			botonEquipamiento.GetComponent<Image> ().color = blanco;
			textEquipo.color = blanco;
			imageEquipo.color = blanco;
			botonLujo.GetComponent<Image> ().color = blanco;
			textLujo.color = blanco;
			imageLujo.color = blanco;
			botonDinerReal.GetComponent<Image> ().color = blanco;
			textDineroReal.color = blanco;
			imageDineroReal.color = blanco;
			// Fade and movement share one clock, so they end on the same frame. x is set to 0
			// here, which replaces whatever x DelayBotonBebidas left.
			botonBebidas.transform.localPosition = new Vector3 (0, curveAmountMov, 0);
			yield return null;
		}
		botonEquipamiento.SetActive (false);
		botonLujo.SetActive (false);
		botonDinerReal.SetActive (false);
		botonEquipamiento.GetComponent<Image> ().color = Color.white;
		textEquipo.color = Color.white;
		imageEquipo.color = Color.white;
		botonLujo.GetComponent<Image> ().color = Color.white;
		textLujo.color = Color.white;
		imageLujo.color = Color.white;
		botonDinerReal.GetComponent<Image> ().color = Color.white;
		textDineroReal.color = Color.white;
		imageDineroReal.color = Color.white;
		// As with equipment, the first slide position is set before panelBebidas becomes active.
		StartCoroutine (DespleguePanelBebidas ());
		panelBebidas.SetActive (true);
	}
	/// <summary>
	/// Moves the whole panelBebidas, where equipment and luxury move an inner content object.
	/// </summary>
	IEnumerator DespleguePanelBebidas () {
		float currentTime = 0;
		float curveAmount = desplazarTienda.Evaluate (currentTime);
		while (currentTime < 1) {
			currentTime += Time.deltaTime * speedMovimientoTienda;
			curveAmount = desplazarTienda.Evaluate (currentTime);
			panelBebidas.transform.localPosition = new Vector3 (0, curveAmount, 0);
			yield return null;
		}
	}
	/// <summary>
	/// Luxury opens like drinks: botonLujo moves on desplazarBotonLujo while the others fade in the
	/// colour of the Image of botonBebidas. It then slides both a sub-button row and a content
	/// object, like equipment.
	/// </summary>
	IEnumerator AnimacionPanelLujo () {
		float currentTime = 0;
		float curveAmount = desvanecimiento.Evaluate (currentTime);
		float curveAmountMov = desplazarBotonLujo.Evaluate (currentTime);
		Color blanco = botonBebidas.GetComponent<Image>().color;
		Text textBebidas = botonBebidas.transform.FindChild ("Text").GetComponent<Text> ();
		Image imageBebidas = botonBebidas.transform.FindChild ("Image").GetComponent<Image> ();
		Text textEquipo = botonEquipamiento.transform.FindChild ("Text").GetComponent<Text> ();
		Image imageEquipo = botonEquipamiento.transform.FindChild ("Image").GetComponent<Image> ();
		Text textDineroReal = botonDinerReal.transform.FindChild ("Text").GetComponent<Text> ();
		Image imageDineroReal = botonDinerReal.transform.FindChild ("Image").GetComponent<Image> ();
		while (currentTime < 1) {
			currentTime += Time.deltaTime * speedDesvanecimiento;
			curveAmount = desvanecimiento.Evaluate (currentTime);
			curveAmountMov = desplazarBotonLujo.Evaluate (currentTime);
			blanco.a = curveAmount;
			botonBebidas.GetComponent<Image> ().color = blanco;
			textBebidas.color = blanco;
			imageBebidas.color = blanco;
			botonEquipamiento.GetComponent<Image> ().color = blanco;
			textEquipo.color = blanco;
			imageEquipo.color = blanco;
			botonDinerReal.GetComponent<Image> ().color = blanco;
			textDineroReal.color = blanco;
			imageDineroReal.color = blanco;
			botonLujo.transform.localPosition = new Vector3 (0, curveAmountMov, 0);
			yield return null;
		}
		botonBebidas.SetActive (false);
		botonEquipamiento.SetActive (false);
		botonDinerReal.SetActive (false);
		botonBebidas.GetComponent<Image> ().color = Color.white;
		textBebidas.color = Color.white;
		imageBebidas.color = Color.white;
		botonEquipamiento.GetComponent<Image> ().color = Color.white;
		textEquipo.color = Color.white;
		imageEquipo.color = Color.white;
		botonDinerReal.GetComponent<Image> ().color = Color.white;
		textDineroReal.color = Color.white;
		imageDineroReal.color = Color.white;
		StartCoroutine (DesplegueBotonesLujo ());
		StartCoroutine (DespleguePanelLujo ());
		// panelVehiculos is made the visible luxury subpanel when the section appears.
		panelLujo.SetActive (true);
		panelVehiculos.SetActive (true);
	}
	/// <summary>
	/// Moves the luxury sub-button row on the same curve and speed as the equipment row.
	/// </summary>
	IEnumerator DesplegueBotonesLujo () {
		float currentTime = 0;
		float curveAmount = desplazaarBotonesSecundarios.Evaluate (currentTime);
		while (currentTime < 1) {
			currentTime += Time.deltaTime * speedMovimientoBoton;
			curveAmount = desplazaarBotonesSecundarios.Evaluate (currentTime);
			panelBotonesLujo.transform.localPosition = new Vector3 (0, curveAmount, 0);
			yield return null;
		}
	}
	/// <summary>
	/// Moves the luxury content along y with desplazarTienda.
	/// </summary>
	IEnumerator DespleguePanelLujo () {
		float currentTime = 0;
		float curveAmount = desplazarTienda.Evaluate (currentTime);
		while (currentTime < 1) {
			currentTime += Time.deltaTime * speedMovimientoTienda;
			curveAmount = desplazarTienda.Evaluate (currentTime);
			panelConObjectosLujo.transform.localPosition = new Vector3 (0, curveAmount, 0);
			yield return null;
		}
	}
	/// <summary>
	/// Real money opens like drinks: botonDinerReal moves on desplazarBotonDineroReal while the
	/// other three fade in the colour of the Image of botonEquipamiento.
	/// </summary>
	IEnumerator AnimacionPanelDineroReal () {
		float currentTime = 0;
		float curveAmountDes = desvanecimiento.Evaluate (currentTime);
		float curveAmountMov = desplazarBotonDineroReal.Evaluate (currentTime);
		Color blanco = botonEquipamiento.GetComponent<Image>().color;
		Text textEquipo = botonEquipamiento.transform.FindChild ("Text").GetComponent<Text> ();
		Image imageEquipo = botonEquipamiento.transform.FindChild ("Image").GetComponent<Image> ();
		Text textLujo = botonLujo.transform.FindChild ("Text").GetComponent<Text> ();
		Image imageLujo = botonLujo.transform.FindChild ("Image").GetComponent<Image> ();
		Text textBebidas = botonBebidas.transform.FindChild ("Text").GetComponent<Text> ();
		Image imageBebidas = botonBebidas.transform.FindChild ("Image").GetComponent<Image> ();
		while (currentTime < 1) {
			currentTime += Time.deltaTime * speedDesvanecimiento;
			curveAmountDes = desvanecimiento.Evaluate (currentTime);
			curveAmountMov = desplazarBotonDineroReal.Evaluate (currentTime);
			blanco.a = curveAmountDes;
			botonEquipamiento.GetComponent<Image> ().color = blanco;
			textEquipo.color = blanco;
			imageEquipo.color = blanco;
			botonLujo.GetComponent<Image> ().color = blanco;
			textLujo.color = blanco;
			imageLujo.color = blanco;
			botonBebidas.GetComponent<Image> ().color = blanco;
			textBebidas.color = blanco;
			imageBebidas.color = blanco;
			botonDinerReal.transform.localPosition = new Vector3 (0, curveAmountMov, 0);
			yield return null;
		}
		botonEquipamiento.SetActive (false);
		botonLujo.SetActive (false);
		botonBebidas.SetActive (false);
		botonEquipamiento.GetComponent<Image> ().color = Color.white;
		textEquipo.color = Color.white;
		imageEquipo.color = Color.white;
		botonLujo.GetComponent<Image> ().color = Color.white;
		textLujo.color = Color.white;
		imageLujo.color = Color.white;
		botonBebidas.GetComponent<Image> ().color = Color.white;
		textBebidas.color = Color.white;
		imageBebidas.color = Color.white;
		StartCoroutine (DespleguePanelDineroReal ());
		panelDineroReal.SetActive (true);
	}
	/// <summary>
	/// Moves the whole panelDineroReal, like the drinks panel.
	/// </summary>
	IEnumerator DespleguePanelDineroReal () {
		float currentTime = 0;
		float curveAmount = desplazarTienda.Evaluate (currentTime);
		while (currentTime < 1) {
			currentTime += Time.deltaTime * speedMovimientoTienda;
			curveAmount = desplazarTienda.Evaluate (currentTime);
			panelDineroReal.transform.localPosition = new Vector3 (0, curveAmount, 0);
			yield return null;
		}
	}

	/// <summary>
	/// Resets at once, with no animation: the flag is cleared, every section is hidden, all four
	/// buttons are active, and three buttons are placed at the start of their desplazarBoton
	/// curves. Colours and the position of botonEquipamiento are not touched. A coroutine that is
	/// already running keeps running and can overwrite these values on its next frame.
	/// </summary>
	public void DeshacerMovimientoTienda () {
		seccionAbierta = false;
		panelEquipamiento.SetActive (false);
		panelBebidas.SetActive (false);
		panelLujo.SetActive (false);
		panelDineroReal.SetActive (false);
		botonEquipamiento.SetActive (true);
		botonBebidas.SetActive (true);
		botonLujo.SetActive (true);
		botonDinerReal.SetActive (true);
		// Time 0 is the start of each desplazarBoton curve, which is also where the DesAnimacion
		// coroutines leave the button.
		float currentTime = 0;
		float curveAmountMovBebidas = desplazarBotonBebidas.Evaluate (currentTime);
		float curveAmountMovLujo = desplazarBotonLujo.Evaluate (currentTime);
		float curveAmountMovDineroReal = desplazarBotonDineroReal.Evaluate (currentTime);
		botonBebidas.transform.localPosition = new Vector3 (0, curveAmountMovBebidas, 0);
		botonLujo.transform.localPosition = new Vector3 (0, curveAmountMovLujo, 0);
		botonDinerReal.transform.localPosition = new Vector3 (0, curveAmountMovDineroReal, 0);
	}
	/// <summary>
	/// Going back. The reverse animation is chosen from whichever section panel is active, checked
	/// in this order. With no section active, only seccionAbierta changes.
	/// </summary>
	public void AnimarAtrasTienda () {
		seccionAbierta = false;
		// Every back step, the panel and row slides included, runs at speedDesvanecimiento, even
		// though the forward slides use speedMovimientoTienda and speedMovimientoBoton. With
		// speedMovimientoTienda 2 and speedDesvanecimiento 4, for example, a panel slides in over
		// about 0.5 s and out over about 0.25 s.
		float speedAnim = speedDesvanecimiento;
		if (panelEquipamiento.activeInHierarchy) {
			StartCoroutine (RepliegueBotonesEquipacion (speedAnim));
		}
		else if (panelBebidas.activeInHierarchy) {
			StartCoroutine (ReplieguePanelBebidas (speedAnim));
		}
		else if (panelLujo.activeInHierarchy) {
			StartCoroutine (RepliegueBotonesLujo (speedAnim));
		}
		else if (panelDineroReal.activeInHierarchy) {
			StartCoroutine (ReplieguePanelDineroReal (speedAnim));
		}
	}
	/// <summary>
	/// This is the last step back from equipment. The three buttons are reactivated and the
	/// equipment panels are hidden before the fade, and desvanecimiento then runs from 1 to 0, the
	/// reverse of the opening fade. panelBotas is switched off here, and AnimacionPanelEquipacion
	/// turns it on again on the next opening.
	/// </summary>
	IEnumerator DesAnimacionPanelEquipacion (float speedAnim) {
		float currentTime = 1;
		float curveAmount = desvanecimiento.Evaluate (currentTime);
		botonBebidas.SetActive (true);
		botonLujo.SetActive (true);
		botonDinerReal.SetActive (true);
		panelEquipamiento.SetActive (false);
		panelBotas.SetActive (false);
		Color blanco = botonBebidas.GetComponent<Image>().color;
		Text textBebidas = botonBebidas.transform.FindChild ("Text").GetComponent<Text> ();
		Image imageBebidas = botonBebidas.transform.FindChild ("Image").GetComponent<Image> ();
		Text textLujo = botonLujo.transform.FindChild ("Text").GetComponent<Text> ();
		Image imageLujo = botonLujo.transform.FindChild ("Image").GetComponent<Image> ();
		Text textDineroReal = botonDinerReal.transform.FindChild ("Text").GetComponent<Text> ();
		Image imageDineroReal = botonDinerReal.transform.FindChild ("Image").GetComponent<Image> ();
		while (currentTime > 0) {
			currentTime -= Time.deltaTime * speedAnim;
			curveAmount = desvanecimiento.Evaluate (currentTime);
			blanco.a = curveAmount;
			botonBebidas.GetComponent<Image> ().color = blanco;
			textBebidas.color = blanco;
			imageBebidas.color = blanco;
			botonLujo.GetComponent<Image> ().color = blanco;
			textLujo.color = blanco;
			imageLujo.color = blanco;
			botonDinerReal.GetComponent<Image> ().color = blanco;
			textDineroReal.color = blanco;
			imageDineroReal.color = blanco;
			yield return null;
		}
		// The buttons end at opaque white whatever value the curve reaches at time 0.
		botonBebidas.GetComponent<Image> ().color = Color.white;
		textBebidas.color = Color.white;
		imageBebidas.color = Color.white;
		botonLujo.GetComponent<Image> ().color = Color.white;
		textLujo.color = Color.white;
		imageLujo.color = Color.white;
		botonDinerReal.GetComponent<Image> ().color = Color.white;
		textDineroReal.color = Color.white;
		imageDineroReal.color = Color.white;
	}
	/// <summary>
	/// This starts the back chain for equipment: the content slide begins first, then this
	/// coroutine moves the sub-button row back. Both count down from 1 by the same step, so they
	/// finish on the same frame. Only the content slide starts DesAnimacionPanelEquipacion.
	/// </summary>
	IEnumerator RepliegueBotonesEquipacion (float speedAnim) {
		StartCoroutine (ReplieguePanelEquipacion (speedAnim));
		float currentTime = 1;
		float curveAmount = desplazaarBotonesSecundarios.Evaluate (currentTime);
		while (currentTime > 0) {
			currentTime -= Time.deltaTime * speedAnim;
			curveAmount = desplazaarBotonesSecundarios.Evaluate (currentTime);
			panelBotonesEquipo.transform.localPosition = new Vector3 (0, curveAmount, 0);
			yield return null;
		}
	}
	/// <summary>
	/// The buttons reappear only after this slide reaches time 0.
	/// </summary>
	IEnumerator ReplieguePanelEquipacion (float speedAnim) {
		float currentTime = 1;
		float curveAmount = desplazarTienda.Evaluate (currentTime);
		while (currentTime > 0) {
			currentTime -= Time.deltaTime * speedAnim;
			curveAmount = desplazarTienda.Evaluate (currentTime);
			panelConObjectosEquipamiento.transform.localPosition = new Vector3 (0, curveAmount, 0);
			yield return null;
		}
		// Started when the content is back at the start of desplazarTienda.
		StartCoroutine (DesAnimacionPanelEquipacion (speedAnim));
	}
	/// <summary>
	/// This is the last step back from drinks: botonBebidas moves back along desplazarBotonBebidas
	/// while the other three buttons, reactivated first, go through desvanecimiento in reverse.
	/// </summary>
	IEnumerator DesAnimacionPanelBebidas (float speedAnim) {
		float currentTime = 1;
		float curveAmountDes = desvanecimiento.Evaluate (currentTime);
		float curveAmountMov = desplazarBotonBebidas.Evaluate (currentTime);
		panelBebidas.SetActive (false);
		botonEquipamiento.SetActive (true);
		botonLujo.SetActive (true);
		botonDinerReal.SetActive (true);
		Color blanco = botonEquipamiento.GetComponent<Image>().color;
		Text textEquipo = botonEquipamiento.transform.FindChild ("Text").GetComponent<Text> ();
		Image imageEquipo = botonEquipamiento.transform.FindChild ("Image").GetComponent<Image> ();
		Text textLujo = botonLujo.transform.FindChild ("Text").GetComponent<Text> ();
		Image imageLujo = botonLujo.transform.FindChild ("Image").GetComponent<Image> ();
		Text textDineroReal = botonDinerReal.transform.FindChild ("Text").GetComponent<Text> ();
		Image imageDineroReal = botonDinerReal.transform.FindChild ("Image").GetComponent<Image> ();
		while (currentTime > 0) {
			currentTime -= Time.deltaTime * speedAnim;
			curveAmountDes = desvanecimiento.Evaluate (currentTime);
			curveAmountMov = desplazarBotonBebidas.Evaluate (currentTime);
			blanco.a = curveAmountDes;
			botonEquipamiento.GetComponent<Image> ().color = blanco;
			textEquipo.color = blanco;
			imageEquipo.color = blanco;
			botonLujo.GetComponent<Image> ().color = blanco;
			textLujo.color = blanco;
			imageLujo.color = blanco;
			botonDinerReal.GetComponent<Image> ().color = blanco;
			textDineroReal.color = blanco;
			imageDineroReal.color = blanco;
			botonBebidas.transform.localPosition = new Vector3 (0, curveAmountMov, 0);
			yield return null;
		}
		botonEquipamiento.GetComponent<Image> ().color = Color.white;
		textEquipo.color = Color.white;
		imageEquipo.color = Color.white;
		botonLujo.GetComponent<Image> ().color = Color.white;
		textLujo.color = Color.white;
		imageLujo.color = Color.white;
		botonDinerReal.GetComponent<Image> ().color = Color.white;
		textDineroReal.color = Color.white;
		imageDineroReal.color = Color.white;
	}
	/// <summary>
	/// Drinks has no sub-button row, so AnimarAtrasTienda starts this slide directly, and it then
	/// hands over to DesAnimacionPanelBebidas.
	/// </summary>
	IEnumerator ReplieguePanelBebidas (float speedAnim) {
		float currentTime = 1;
		float curveAmount = desplazarTienda.Evaluate (currentTime);
		while (currentTime > 0) {
			currentTime -= Time.deltaTime * speedAnim;
			curveAmount = desplazarTienda.Evaluate (currentTime);
			panelBebidas.transform.localPosition = new Vector3 (0, curveAmount, 0);
			yield return null;
		}
		StartCoroutine (DesAnimacionPanelBebidas (speedAnim));
	}
	/// <summary>
	/// Only panelVehiculos is switched off among the luxury subpanels; BotonLujo hides panelCasas
	/// and panelLujoExtremo the next time luxury opens.
	/// </summary>
	IEnumerator DesAnimacionPanelLujo (float speedAnim) {
		float currentTime = 1;
		float curveAmount = desvanecimiento.Evaluate (currentTime);
		float curveAmountMov = desplazarBotonLujo.Evaluate (currentTime);
		panelLujo.SetActive (false);
		panelVehiculos.SetActive (false);
		botonBebidas.SetActive (true);
		botonEquipamiento.SetActive (true);
		botonDinerReal.SetActive (true);
		Color blanco = botonBebidas.GetComponent<Image>().color;
		Text textBebidas = botonBebidas.transform.FindChild ("Text").GetComponent<Text> ();
		Image imageBebidas = botonBebidas.transform.FindChild ("Image").GetComponent<Image> ();
		Text textEquipo = botonEquipamiento.transform.FindChild ("Text").GetComponent<Text> ();
		Image imageEquipo = botonEquipamiento.transform.FindChild ("Image").GetComponent<Image> ();
		Text textDineroReal = botonDinerReal.transform.FindChild ("Text").GetComponent<Text> ();
		Image imageDineroReal = botonDinerReal.transform.FindChild ("Image").GetComponent<Image> ();
		while (currentTime > 0) {
			currentTime -= Time.deltaTime * speedAnim;
			curveAmount = desvanecimiento.Evaluate (currentTime);
			curveAmountMov = desplazarBotonLujo.Evaluate (currentTime);
			blanco.a = curveAmount;
			botonBebidas.GetComponent<Image> ().color = blanco;
			textBebidas.color = blanco;
			imageBebidas.color = blanco;
			botonEquipamiento.GetComponent<Image> ().color = blanco;
			textEquipo.color = blanco;
			imageEquipo.color = blanco;
			botonDinerReal.GetComponent<Image> ().color = blanco;
			textDineroReal.color = blanco;
			imageDineroReal.color = blanco;
			botonLujo.transform.localPosition = new Vector3 (0, curveAmountMov, 0);
			yield return null;
		}
		botonBebidas.GetComponent<Image> ().color = Color.white;
		textBebidas.color = Color.white;
		imageBebidas.color = Color.white;
		botonEquipamiento.GetComponent<Image> ().color = Color.white;
		textEquipo.color = Color.white;
		imageEquipo.color = Color.white;
		botonDinerReal.GetComponent<Image> ().color = Color.white;
		textDineroReal.color = Color.white;
		imageDineroReal.color = Color.white;
	}
	/// <summary>
	/// Same shape as RepliegueBotonesEquipacion: the luxury content slide starts first, the row
	/// moves back alongside it, and the content slide alone leads on to DesAnimacionPanelLujo.
	/// </summary>
	IEnumerator RepliegueBotonesLujo (float speedAnim) {
		StartCoroutine (ReplieguePanelLujo (speedAnim));
		float currentTime = 1;
		float curveAmount = desplazaarBotonesSecundarios.Evaluate (currentTime);
		while (currentTime > 0) {
			currentTime -= Time.deltaTime * speedAnim;
			curveAmount = desplazaarBotonesSecundarios.Evaluate (currentTime);
			panelBotonesLujo.transform.localPosition = new Vector3 (0, curveAmount, 0);
			yield return null;
		}
	}
	/// <summary>
	/// Moves the luxury content back to the start of desplazarTienda, then starts the button step.
	/// </summary>
	IEnumerator ReplieguePanelLujo (float speedAnim) {
		float currentTime = 1;
		float curveAmount = desplazarTienda.Evaluate (currentTime);
		while (currentTime > 0) {
			currentTime -= Time.deltaTime * speedAnim;
			curveAmount = desplazarTienda.Evaluate (currentTime);
			panelConObjectosLujo.transform.localPosition = new Vector3 (0, curveAmount, 0);
			yield return null;
		}
		StartCoroutine (DesAnimacionPanelLujo (speedAnim));
	}
	/// <summary>
	/// Mirrors DesAnimacionPanelBebidas for real money, with botonDinerReal moving back along
	/// desplazarBotonDineroReal.
	/// </summary>
	IEnumerator DesAnimacionPanelDineroReal (float speedAnim) {
		float currentTime = 1;
		float curveAmountDes = desvanecimiento.Evaluate (currentTime);
		float curveAmountMov = desplazarBotonDineroReal.Evaluate (currentTime);
		panelDineroReal.SetActive (false);
		botonEquipamiento.SetActive (true);
		botonLujo.SetActive (true);
		botonBebidas.SetActive (true);
		Color blanco = botonEquipamiento.GetComponent<Image>().color;
		Text textEquipo = botonEquipamiento.transform.FindChild ("Text").GetComponent<Text> ();
		Image imageEquipo = botonEquipamiento.transform.FindChild ("Image").GetComponent<Image> ();
		Text textLujo = botonLujo.transform.FindChild ("Text").GetComponent<Text> ();
		Image imageLujo = botonLujo.transform.FindChild ("Image").GetComponent<Image> ();
		Text textBebidas = botonBebidas.transform.FindChild ("Text").GetComponent<Text> ();
		Image imageBebidas = botonBebidas.transform.FindChild ("Image").GetComponent<Image> ();
		while (currentTime > 0) {
			currentTime -= Time.deltaTime * speedAnim;
			curveAmountDes = desvanecimiento.Evaluate (currentTime);
			curveAmountMov = desplazarBotonDineroReal.Evaluate (currentTime);
			blanco.a = curveAmountDes;
			botonEquipamiento.GetComponent<Image> ().color = blanco;
			textEquipo.color = blanco;
			imageEquipo.color = blanco;
			botonLujo.GetComponent<Image> ().color = blanco;
			textLujo.color = blanco;
			imageLujo.color = blanco;
			botonBebidas.GetComponent<Image> ().color = blanco;
			textBebidas.color = blanco;
			imageBebidas.color = blanco;
			botonDinerReal.transform.localPosition = new Vector3 (0, curveAmountMov, 0);
			yield return null;
		}
		botonEquipamiento.GetComponent<Image> ().color = Color.white;
		textEquipo.color = Color.white;
		imageEquipo.color = Color.white;
		botonLujo.GetComponent<Image> ().color = Color.white;
		textLujo.color = Color.white;
		imageLujo.color = Color.white;
		botonBebidas.GetComponent<Image> ().color = Color.white;
		textBebidas.color = Color.white;
		imageBebidas.color = Color.white;
	}
	/// <summary>
	/// AnimarAtrasTienda starts this slide directly; when it reaches time 0, the buttons are
	/// brought back.
	/// </summary>
	IEnumerator ReplieguePanelDineroReal (float speedAnim) {
		float currentTime = 1;
		float curveAmount = desplazarTienda.Evaluate (currentTime);
		while (currentTime > 0) {
			currentTime -= Time.deltaTime * speedAnim;
			curveAmount = desplazarTienda.Evaluate (currentTime);
			panelDineroReal.transform.localPosition = new Vector3 (0, curveAmount, 0);
			yield return null;
		}
		StartCoroutine (DesAnimacionPanelDineroReal (speedAnim));
	}
	/// <summary>
	/// Sets all four buttons at once to opaque white on each of their three graphics and to fixed
	/// positions with x at 0. It changes neither which objects are active nor seccionAbierta, and a
	/// running coroutine can move the buttons again afterwards.
	/// </summary>
	public void ResetPos(){
		Text textEquipo = botonEquipamiento.transform.FindChild ("Text").GetComponent<Text> ();
		Image imageEquipo = botonEquipamiento.transform.FindChild ("Image").GetComponent<Image> ();
		Text textLujo = botonLujo.transform.FindChild ("Text").GetComponent<Text> ();
		Image imageLujo = botonLujo.transform.FindChild ("Image").GetComponent<Image> ();
		Text textBebidas = botonBebidas.transform.FindChild ("Text").GetComponent<Text> ();
		Image imageBebidas = botonBebidas.transform.FindChild ("Image").GetComponent<Image> ();
		Text textDineroReal = botonDinerReal.transform.FindChild ("Text").GetComponent<Text> ();
		Image imageDineroReal = botonDinerReal.transform.FindChild ("Image").GetComponent<Image> ();
		Color blanco = Color.white;
		blanco.a = 1;
		botonEquipamiento.GetComponent<Image> ().color = blanco;
		textEquipo.color = blanco;
		imageEquipo.color = blanco;
		botonLujo.GetComponent<Image> ().color = blanco;
		textLujo.color = blanco;
		imageLujo.color = blanco;
		botonBebidas.GetComponent<Image> ().color = blanco;
		textBebidas.color = blanco;
		imageBebidas.color = blanco;
		botonDinerReal.GetComponent<Image> ().color = blanco;
		textDineroReal.color = blanco;
		imageDineroReal.color = blanco;

		// The y values for the drinks, luxury and real money buttons are the same ones the Delay
		// coroutines hold fixed.
		botonEquipamiento.transform.localPosition = new Vector3 (0, 550, 0);
		botonBebidas.transform.localPosition = new Vector3 (0, 183.125f, 0);
		botonLujo.transform.localPosition = new Vector3 (0, -183.125f, 0);
		botonDinerReal.transform.localPosition = new Vector3 (0, -550, 0);
	}
}
