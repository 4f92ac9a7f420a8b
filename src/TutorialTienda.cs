/*
 * Runs a shop tutorial as a chain of panels, driven by button callbacks rather than by Update.
 * Show opens panel1, and each BotonN hides the panel the previous step showed and moves the real
 * shop, equipment or main menu into the state the next panel describes. It then shows that panel,
 * rebinds the shared text and arrow Image fields to that panel's children, and starts a looping
 * two-arrow animation. The expected order is Show, Boton1, Boton0, Boton2, Boton3, Boton4, Boton5,
 * Boton6, BotonFinal. Every animation coroutine writes to the shared flechaImg1 and flechaImg2
 * fields, which is why each step stops all coroutines before rebinding them.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class TutorialTienda : MonoBehaviour {

	/// <summary>
	/// Steps run in the order panel1, panel0, panel2 through panel7, so panel1 is the first shown
	/// and panel0 the second, opened by Boton1.
	/// </summary>
	public GameObject panel1;
	/// <summary>
	/// Each flecha curve is evaluated at a normalized time in the 0 to 1 range, and the result
	/// becomes one coordinate of an arrow's local position. flecha1 drives x with y fixed at -480.
	/// flecha0, flecha2 and flecha6 drive y with x at 0, flecha3 drives y with x at -390, flecha4
	/// with x at 175 and flecha5 with x at 195.
	/// </summary>
	public AnimationCurve flecha1;

	public GameObject panel0;
	public AnimationCurve flecha0;

	public GameObject panel2;
	public AnimationCurve flecha2;

	public GameObject panel3;
	public AnimationCurve flecha3;

	public GameObject panel4;
	public AnimationCurve flecha4;

	public GameObject panel5;
	public AnimationCurve flecha5;

	public GameObject panel6;
	public AnimationCurve flecha6;

	/// <summary>
	/// The final step has no curve because Boton6 starts no arrow animation for it.
	/// </summary>
	public GameObject panel7;

	/// <summary>
	/// These are overwritten by every step with the current panel's arrow children. The coroutines
	/// read the fields on every frame, so they animate whichever images are bound at that moment.
	/// </summary>
	public Image flechaImg1;
	public Image flechaImg2;
	/// <summary>
	/// Also replaced at run time by FindChild lookups, so values assigned in the inspector do not
	/// survive Show.
	/// </summary>
	public Text textEntrenador;
	public Text textFlecha;
	/// <summary>
	/// The normalized time advances by this much per second, so one arrow cycle lasts 1/flechaSpeed
	/// seconds; at 0.5 that is 2 seconds. At zero or a negative value, currentTime never reaches 1
	/// and a cycle never ends.
	/// </summary>
	public float flechaSpeed;
	/// <summary>
	/// Delay in seconds before the second arrow starts, which keeps the two arrows out of phase by
	/// this amount for as long as they loop.
	/// </summary>
	public float tiempoEntreFlechas;

	/// <summary>
	/// Sampled at the same time as the position curve: flechaColor sets only the alpha and
	/// flechaScale sets a uniform scale on all three axes.
	/// </summary>
	public AnimationCurve flechaColor;
	public AnimationCurve flechaScale;

	/// <summary>
	/// mainmenu gives access to the shop (menuTienda) and the main menu, and equipar is the
	/// equipment panel used by steps 5 and 6.
	/// </summary>
	public MainMenuManager mainmenu;
	public PanelEquipamiento equipar;

	void Update(){

	}
	/// <summary>
	/// Entry point. Activating panel1 and hiding all seven others means a repeated call starts
	/// again from the first step whatever panel was open. The child names looked up below must
	/// exist under panel1, because FindChild returns null for a missing name and GetComponent on it
	/// then throws.
	/// </summary>
	public void Show(){
		gameObject.SetActive (true);
		panel1.SetActive (true);

		panel0.SetActive (false);
		panel2.SetActive (false);
		panel3.SetActive (false);
		panel4.SetActive (false);
		panel5.SetActive (false);
		panel6.SetActive (false);
		panel7.SetActive (false);

		textEntrenador =panel1.transform.FindChild ("Text").GetComponent <Text > ();
		textEntrenador.text =Localization.GetString(Singleton<GameManager>.Instance.GameLanguage,"Tutorial.Tienda.Paso1");
		textFlecha =panel1.transform.FindChild ("Text (1)").GetComponent <Text > ();
		textFlecha.text =Localization.GetString(Singleton<GameManager>.Instance.GameLanguage,"Tutorial.Tienda.Paso1Flecha");

		flechaImg1 = panel1.transform.FindChild ("Image (2)").GetComponent<Image> ();
		flechaImg2= panel1.transform.FindChild ("Image (3)").GetComponent<Image> ();

		// The arrows start before the analytics call, and the start event is sent each time Show
		// runs.
		StartCoroutine (AnimacionFlechas1 ());

		Singleton<GameManager>.Instance.AnalyticsInicioTutoTienda ();
	}
	/// <summary>
	/// Starts the first arrow's loop at once and the second after tiempoEntreFlechas. This
	/// coroutine then ends, while the two loops keep restarting themselves until StopAllCoroutines
	/// stops them.
	/// </summary>
	IEnumerator AnimacionFlechas1(){
		StartCoroutine (Animacion1 ());
		yield return new WaitForSeconds(tiempoEntreFlechas);
		StartCoroutine (Animacion11 ());
	}
	/// <summary>
	/// Plays one cycle of the first arrow, then starts a fresh copy of itself. With flechaSpeed 2
	/// at 60 frames per second, each frame adds about 0.033, so a cycle takes about 30 frames.
	/// </summary>
	IEnumerator Animacion1 (){
		float currentTime = 0;
		// These first samples at time 0 only set the alpha of the local copy. Position and scale
		// are first written inside the loop, after the time has already advanced one frame.
		float curveAmountMov = flecha1.Evaluate(currentTime);
		float curveAmountColor = flechaColor.Evaluate (currentTime);
		float curveAmountScale = flechaScale.Evaluate (currentTime);

		// Color is a struct, so this is a copy. The RGB channels stay as they were when the cycle
		// began, and only alpha is rewritten and assigned back each frame.
		Color color = flechaImg1.color;
		color.a = curveAmountColor;
		// The last frame can sample slightly past 1, because the check happens before the
		// increment.
		while(currentTime<1){
			currentTime += Time.deltaTime * flechaSpeed;
			curveAmountMov = flecha1.Evaluate(currentTime);
			curveAmountColor = flechaColor.Evaluate (currentTime);
			curveAmountScale = flechaScale.Evaluate (currentTime);
			flechaImg1.rectTransform.localPosition  = new Vector2(curveAmountMov,-480);
			color.a = curveAmountColor;
			flechaImg1.color =color;
			flechaImg1.rectTransform.localScale = new Vector3(curveAmountScale, curveAmountScale, curveAmountScale);

			yield return null;
		}

		// A new coroutine instance is started on this MonoBehaviour, so StopAllCoroutines in the
		// next step also stops it.
		StartCoroutine(Animacion1());
	}
	/// <summary>
	/// Same cycle as Animacion1, but on flechaImg2 with the same flecha1 path, so the second arrow
	/// follows the first along one track, shifted in time.
	/// </summary>
	IEnumerator Animacion11 (){
		float currentTime = 0;
		float curveAmountMov = flecha1.Evaluate(currentTime);
		float curveAmountColor = flechaColor.Evaluate (currentTime);
		float curveAmountScale = flechaScale.Evaluate (currentTime);

		Color color = flechaImg2.color;
		color.a = curveAmountColor;
		while(currentTime<1){
			currentTime += Time.deltaTime * flechaSpeed;
			curveAmountMov = flecha1.Evaluate(currentTime);
			curveAmountColor = flechaColor.Evaluate (currentTime);
			curveAmountScale = flechaScale.Evaluate (currentTime);
			flechaImg2.rectTransform.localPosition  = new Vector2(curveAmountMov,-480);
			color.a = curveAmountColor;
			flechaImg2.color =color;
			flechaImg2.rectTransform.localScale = new Vector3(curveAmountScale, curveAmountScale, curveAmountScale);
			yield return null;
		}

		StartCoroutine(Animacion11());
	}
	/// <summary>
	/// Stopping coroutines first matters: otherwise the step-1 loops would keep writing flecha1
	/// positions into panel0's arrows once the fields below are rebound. The shop is opened before
	/// panel0 is shown.
	/// </summary>
	public void Boton1(){
		StopAllCoroutines ();
		//Siguiente
		panel1.SetActive (false);
		mainmenu.menuTienda.ShowDesdeMainMenu ();
		panel0.SetActive (true);

		textEntrenador =panel0.transform.FindChild ("Text").GetComponent <Text > ();
		textEntrenador.text =Localization.GetString(Singleton<GameManager>.Instance.GameLanguage,"Tutorial.Tienda.Paso0");
		textFlecha =panel0.transform.FindChild ("Text (1)").GetComponent <Text > ();
		// The arrow label is blanked for this step instead of being localized.
		textFlecha.text =" ";

		flechaImg1 = panel0.transform.FindChild ("Image (2)").GetComponent<Image> ();
		flechaImg2= panel0.transform.FindChild ("Image (3)").GetComponent<Image> ();

		StartCoroutine(AnimacionFlechas0());
	}

	/// <summary>
	/// Same two-arrow scheme for step 0, moving vertically along flecha0 at x 0.
	/// </summary>
	IEnumerator AnimacionFlechas0(){
		StartCoroutine (Animacion0 ());
		yield return new WaitForSeconds(tiempoEntreFlechas);
		StartCoroutine (Animacion00 ());
	}
	/// <summary>
	/// First arrow of step 0, with y taken from flecha0.
	/// </summary>
	IEnumerator Animacion0 (){
		float currentTime = 0;
		float curveAmountMov = flecha0.Evaluate(currentTime);
		float curveAmountColor = flechaColor.Evaluate (currentTime);
		float curveAmountScale = flechaScale.Evaluate (currentTime);

		Color color = flechaImg1.color;
		color.a = curveAmountColor;
		while(currentTime<1){
			currentTime += Time.deltaTime * flechaSpeed;
			curveAmountMov = flecha0.Evaluate(currentTime);
			curveAmountColor = flechaColor.Evaluate (currentTime);
			curveAmountScale = flechaScale.Evaluate (currentTime);
			flechaImg1.rectTransform.localPosition  = new Vector2(0,curveAmountMov);
			color.a = curveAmountColor;
			flechaImg1.color =color;
			flechaImg1.rectTransform.localScale = new Vector3(curveAmountScale, curveAmountScale, curveAmountScale);

			yield return null;
		}

		StartCoroutine(Animacion0());
	}
	/// <summary>
	/// Second arrow of step 0, sharing the flecha0 path with Animacion0.
	/// </summary>
	IEnumerator Animacion00 (){
		float currentTime = 0;
		float curveAmountMov = flecha0.Evaluate(currentTime);
		float curveAmountColor = flechaColor.Evaluate (currentTime);
		float curveAmountScale = flechaScale.Evaluate (currentTime);

		Color color = flechaImg2.color;
		color.a = curveAmountColor;
		while(currentTime<1){
			currentTime += Time.deltaTime * flechaSpeed;
			curveAmountMov = flecha0.Evaluate(currentTime);
			curveAmountColor = flechaColor.Evaluate (currentTime);
			curveAmountScale = flechaScale.Evaluate (currentTime);
			flechaImg2.rectTransform.localPosition  = new Vector2(0,curveAmountMov);
			color.a = curveAmountColor;
			flechaImg2.color =color;
			flechaImg2.rectTransform.localScale = new Vector3(curveAmountScale, curveAmountScale, curveAmountScale);

			yield return null;
		}

		StartCoroutine(Animacion00());
	}
	/// <summary>
	/// Switches the open shop to its equipment section before panel2 appears. panel2's arrows are
	/// named "Image (3)" and "Image (4)", unlike the "Image (2)" and "Image (3)" of panel1 and
	/// panel0.
	/// </summary>
	public void Boton0(){
		StopAllCoroutines ();
		//AlEquipamiento
		panel0.SetActive (false);
		mainmenu.menuTienda.BotonEquipamiento ();
		panel2.SetActive (true);

		textEntrenador =panel2.transform.FindChild ("Text").GetComponent <Text > ();
		textEntrenador.text =Localization.GetString(Singleton<GameManager>.Instance.GameLanguage,"Tutorial.Tienda.Paso2");
		textFlecha =panel2.transform.FindChild ("Text (1)").GetComponent <Text > ();
		textFlecha.text =" ";

		flechaImg1 = panel2.transform.FindChild ("Image (3)").GetComponent<Image> ();
		flechaImg2= panel2.transform.FindChild ("Image (4)").GetComponent<Image> ();
		StartCoroutine(AnimacionFlechas2());
	}
	/// <summary>
	/// Step 2 arrows, moving vertically along flecha2 at x 0.
	/// </summary>
	IEnumerator AnimacionFlechas2(){
		StartCoroutine (Animacion2 ());
		yield return new WaitForSeconds(tiempoEntreFlechas);
		StartCoroutine (Animacion22 ());
	}
	/// <summary>
	/// First arrow of step 2, bound to flechaImg1.
	/// </summary>
	IEnumerator Animacion2 (){
		float currentTime = 0;
		float curveAmountMov = flecha2.Evaluate(currentTime);
		float curveAmountColor = flechaColor.Evaluate (currentTime);
		float curveAmountScale = flechaScale.Evaluate (currentTime);

		Color color = flechaImg1.color;
		color.a = curveAmountColor;
		while(currentTime<1){
			currentTime += Time.deltaTime * flechaSpeed;
			curveAmountMov = flecha2.Evaluate(currentTime);
			curveAmountColor = flechaColor.Evaluate (currentTime);
			curveAmountScale = flechaScale.Evaluate (currentTime);
			flechaImg1.rectTransform.localPosition  = new Vector2(0,curveAmountMov);
			color.a = curveAmountColor;
			flechaImg1.color =color;
			flechaImg1.rectTransform.localScale = new Vector3(curveAmountScale, curveAmountScale, curveAmountScale);

			yield return null;
		}

		StartCoroutine(Animacion2());
	}
	/// <summary>
	/// Second arrow of step 2, bound to flechaImg2.
	/// </summary>
	IEnumerator Animacion22 (){
		float currentTime = 0;
		float curveAmountMov = flecha2.Evaluate(currentTime);
		float curveAmountColor = flechaColor.Evaluate (currentTime);
		float curveAmountScale = flechaScale.Evaluate (currentTime);

		Color color = flechaImg2.color;
		color.a = curveAmountColor;
		while(currentTime<1){
			currentTime += Time.deltaTime * flechaSpeed;
			curveAmountMov = flecha2.Evaluate(currentTime);
			curveAmountColor = flechaColor.Evaluate (currentTime);
			curveAmountScale = flechaScale.Evaluate (currentTime);
			flechaImg2.rectTransform.localPosition  = new Vector2(0,curveAmountMov);
			color.a = curveAmountColor;
			flechaImg2.color =color;
			flechaImg2.rectTransform.localScale = new Vector3(curveAmountScale, curveAmountScale, curveAmountScale);

			yield return null;
		}

		StartCoroutine(Animacion22());
	}
	/// <summary>
	/// Buys boot 0 through the shop's equipment object, then moves to panel3.
	/// </summary>
	public void Boton2(){
		StopAllCoroutines ();
		//Comprar
		panel2.SetActive (false);
		// The coins are added before ComprarBota(0), so the balance already includes them when the
		// purchase runs. Only while boot 0 is not owned yet, so a tutorial restarted after a quit
		// does not grant them again.
		if (!Singleton<GameManager>.Instance.botasCompradas[0].comprado) Singleton<GameManager>.Instance.GamePersistentData.Coins += 500;
		mainmenu.menuTienda.equipo.ComprarBota (0);
		panel3.SetActive (true);

		textEntrenador =panel3.transform.FindChild ("Text").GetComponent <Text > ();
		textEntrenador.text =Localization.GetString(Singleton<GameManager>.Instance.GameLanguage,"Tutorial.Tienda.Paso3");
		textFlecha =panel3.transform.FindChild ("Text (1)").GetComponent <Text > ();
		textFlecha.text =" ";

		flechaImg1 = panel3.transform.FindChild ("Image (3)").GetComponent<Image> ();
		flechaImg2= panel3.transform.FindChild ("Image (4)").GetComponent<Image> ();
		StartCoroutine(AnimacionFlechas3());
	}
	/// <summary>
	/// Step 3 arrows, moving vertically along flecha3 at a fixed x of -390.
	/// </summary>
	IEnumerator AnimacionFlechas3(){
		StartCoroutine(Animacion3 ());
		yield return new WaitForSeconds(tiempoEntreFlechas);
		StartCoroutine(Animacion33 ());
	}
	/// <summary>
	/// First arrow of step 3.
	/// </summary>
	IEnumerator Animacion3 (){
		float currentTime = 0;
		float curveAmountMov = flecha3.Evaluate(currentTime);
		float curveAmountColor = flechaColor.Evaluate (currentTime);
		float curveAmountScale = flechaScale.Evaluate (currentTime);
		Color color = flechaImg1.color;
		color.a = curveAmountColor;
		while(currentTime<1){
			currentTime += Time.deltaTime * flechaSpeed;
			curveAmountMov = flecha3.Evaluate(currentTime);
			curveAmountColor = flechaColor.Evaluate (currentTime);
			curveAmountScale = flechaScale.Evaluate (currentTime);
			flechaImg1.rectTransform.localPosition  = new Vector2(-390,curveAmountMov);
			color.a = curveAmountColor;
			flechaImg1.color =color;
			flechaImg1.rectTransform.localScale = new Vector3(curveAmountScale, curveAmountScale, curveAmountScale);
			yield return null;
		}

		StartCoroutine(Animacion3());
	}
	/// <summary>
	/// Second arrow of step 3.
	/// </summary>
	IEnumerator Animacion33 (){
		float currentTime = 0;
		float curveAmountMov = flecha3.Evaluate(currentTime);
		float curveAmountColor = flechaColor.Evaluate (currentTime);
		float curveAmountScale = flechaScale.Evaluate (currentTime);
		Color color = flechaImg2.color;
		color.a = curveAmountColor;
		while(currentTime<1){
			currentTime += Time.deltaTime * flechaSpeed;
			curveAmountMov = flecha3.Evaluate(currentTime);
			curveAmountColor = flechaColor.Evaluate (currentTime);
			curveAmountScale = flechaScale.Evaluate (currentTime);
			flechaImg2.rectTransform.localPosition  = new Vector2(-390,curveAmountMov);
			color.a = curveAmountColor;
			flechaImg2.color =color;
			flechaImg2.rectTransform.localScale = new Vector3(curveAmountScale, curveAmountScale, curveAmountScale);
			yield return null;
		}

		StartCoroutine(Animacion33());
	}
	/// <summary>
	/// panel3 is hidden before the menu calls run, so the tutorial shows nothing between the two
	/// states.
	/// </summary>
	public void Boton3(){
		StopAllCoroutines ();
		//AlMenu
		panel3.SetActive (false);
		// Leaves the shop and restores the main menu buttons and music so that panel4 can point at
		// them. Panel4 and panel5 keep their texts as authored in the scene.
		mainmenu.AtrasCuandoPlay ();
		Singleton<AudioManager>.Instance.PlayMusic(mainmenu.musicaMain, 1.5f);
		mainmenu.menuTienda.gameObject.SetActive (false);
		mainmenu.MostrarBotones ();
		// Unlike the earlier steps, panel4 is given no text here, and only its arrow images are
		// rebound.
		panel4.SetActive (true);

		flechaImg1 = panel4.transform.FindChild ("Image (3)").GetComponent<Image> ();
		flechaImg2= panel4.transform.FindChild ("Image (4)").GetComponent<Image> ();
		StartCoroutine(AnimacionFlechas4());
	}
	/// <summary>
	/// Step 4 arrows, moving vertically along flecha4 at a fixed x of 175.
	/// </summary>
	IEnumerator AnimacionFlechas4(){
		StartCoroutine(Animacion4 ());
		yield return new WaitForSeconds(tiempoEntreFlechas);
		StartCoroutine(Animacion44 ());
	}
	/// <summary>
	/// First arrow of step 4.
	/// </summary>
	IEnumerator Animacion4 (){
		float currentTime = 0;
		float curveAmountMov = flecha4.Evaluate(currentTime);
		float curveAmountColor = flechaColor.Evaluate (currentTime);
		float curveAmountScale = flechaScale.Evaluate (currentTime);
		Color color = flechaImg1.color;
		color.a = curveAmountColor;
		while(currentTime<1){
			currentTime += Time.deltaTime * flechaSpeed;
			curveAmountMov = flecha4.Evaluate(currentTime);
			curveAmountColor = flechaColor.Evaluate (currentTime);
			curveAmountScale = flechaScale.Evaluate (currentTime);
			flechaImg1.rectTransform.localPosition  = new Vector2(175,curveAmountMov);
			color.a = curveAmountColor;
			flechaImg1.color =color;
			flechaImg1.rectTransform.localScale = new Vector3(curveAmountScale, curveAmountScale, curveAmountScale);
			yield return null;
		}

		StartCoroutine(Animacion4());
	}
	/// <summary>
	/// Second arrow of step 4.
	/// </summary>
	IEnumerator Animacion44 (){
		float currentTime = 0;
		float curveAmountMov = flecha4.Evaluate(currentTime);
		float curveAmountColor = flechaColor.Evaluate (currentTime);
		float curveAmountScale = flechaScale.Evaluate (currentTime);
		Color color = flechaImg2.color;
		color.a = curveAmountColor;
		while(currentTime<1){
			currentTime += Time.deltaTime * flechaSpeed;
			curveAmountMov = flecha4.Evaluate(currentTime);
			curveAmountColor = flechaColor.Evaluate (currentTime);
			curveAmountScale = flechaScale.Evaluate (currentTime);
			flechaImg2.rectTransform.localPosition  = new Vector2(175,curveAmountMov);
			color.a = curveAmountColor;
			flechaImg2.color =color;
			flechaImg2.rectTransform.localScale = new Vector3(curveAmountScale, curveAmountScale, curveAmountScale);
			yield return null;
		}

		StartCoroutine(Animacion44());
	}
	/// <summary>
	/// Asks the main menu to show its section 1 before panel5 appears. As in step 4, only the
	/// arrows are rebound.
	/// </summary>
	public void Boton4(){
		StopAllCoroutines ();
		//AlEquipamiento
		panel4.SetActive (false);
		mainmenu.Show (1);
		panel5.SetActive (true);

		flechaImg1 = panel5.transform.FindChild ("Image (3)").GetComponent<Image> ();
		flechaImg2= panel5.transform.FindChild ("Image (4)").GetComponent<Image> ();

		StartCoroutine(AnimacionFlechas5());
	}
	/// <summary>
	/// Step 5 arrows, moving vertically along flecha5 at a fixed x of 195.
	/// </summary>
	IEnumerator AnimacionFlechas5(){
		StartCoroutine(Animacion5 ());
		yield return new WaitForSeconds(tiempoEntreFlechas);
		StartCoroutine(Animacion55 ());
	}
	/// <summary>
	/// First arrow of step 5.
	/// </summary>
	IEnumerator Animacion5 (){
		float currentTime = 0;
		float curveAmountMov = flecha5.Evaluate(currentTime);
		float curveAmountColor = flechaColor.Evaluate (currentTime);
		float curveAmountScale = flechaScale.Evaluate (currentTime);
		Color color = flechaImg1.color;
		color.a = curveAmountColor;
		while(currentTime<1){
			currentTime += Time.deltaTime * flechaSpeed;
			curveAmountMov = flecha5.Evaluate(currentTime);
			curveAmountColor = flechaColor.Evaluate (currentTime);
			curveAmountScale = flechaScale.Evaluate (currentTime);
			flechaImg1.rectTransform.localPosition  = new Vector2(195,curveAmountMov);
			color.a = curveAmountColor;
			flechaImg1.color =color;
			flechaImg1.rectTransform.localScale = new Vector3(curveAmountScale, curveAmountScale, curveAmountScale);
			yield return null;
		}

		StartCoroutine(Animacion5());
	}
	/// <summary>
	/// Second arrow of step 5.
	/// </summary>
	IEnumerator Animacion55 (){
		float currentTime = 0;
		float curveAmountMov = flecha5.Evaluate(currentTime);
		float curveAmountColor = flechaColor.Evaluate (currentTime);
		float curveAmountScale = flechaScale.Evaluate (currentTime);
		Color color = flechaImg2.color;
		color.a = curveAmountColor;
		while(currentTime<1){
			currentTime += Time.deltaTime * flechaSpeed;
			curveAmountMov = flecha5.Evaluate(currentTime);
			curveAmountColor = flechaColor.Evaluate (currentTime);
			curveAmountScale = flechaScale.Evaluate (currentTime);
			flechaImg2.rectTransform.localPosition  = new Vector2(195,curveAmountMov);
			color.a = curveAmountColor;
			flechaImg2.color =color;
			flechaImg2.rectTransform.localScale = new Vector3(curveAmountScale, curveAmountScale, curveAmountScale);
			yield return null;
		}

		StartCoroutine(Animacion55());
	}
	/// <summary>
	/// Opens the boots view of the equipment panel through BotonBotas, then shows panel6.
	/// </summary>
	public void Boton5(){
		StopAllCoroutines ();
		//Equipar
		panel5.SetActive (false);
		equipar.BotonBotas ();
		panel6.SetActive (true);

		flechaImg1 = panel6.transform.FindChild ("Image (3)").GetComponent<Image> ();
		flechaImg2= panel6.transform.FindChild ("Image (4)").GetComponent<Image> ();

		StartCoroutine(AnimacionFlechas6());
	}
	/// <summary>
	/// Step 6 arrows, moving vertically along flecha6 at x 0.
	/// </summary>
	IEnumerator AnimacionFlechas6(){
		StartCoroutine(Animacion6 ());
		yield return new WaitForSeconds(tiempoEntreFlechas);
		StartCoroutine(Animacion66 ());
	}
	/// <summary>
	/// First arrow of step 6.
	/// </summary>
	IEnumerator Animacion6 (){
		float currentTime = 0;
		float curveAmountMov = flecha6.Evaluate(currentTime);
		float curveAmountColor = flechaColor.Evaluate (currentTime);
		float curveAmountScale = flechaScale.Evaluate (currentTime);

		Color color = flechaImg1.color;
		color.a = curveAmountColor;
		while(currentTime<1){
			currentTime += Time.deltaTime * flechaSpeed;
			curveAmountMov = flecha6.Evaluate(currentTime);
			curveAmountColor = flechaColor.Evaluate (currentTime);
			curveAmountScale = flechaScale.Evaluate (currentTime);
			flechaImg1.rectTransform.localPosition  = new Vector2(0,curveAmountMov);
			color.a = curveAmountColor;
			flechaImg1.color =color;
			flechaImg1.rectTransform.localScale = new Vector3(curveAmountScale, curveAmountScale, curveAmountScale);

			yield return null;
		}

		StartCoroutine(Animacion6());
	}
	/// <summary>
	/// Second arrow of step 6.
	/// </summary>
	IEnumerator Animacion66 (){
		float currentTime = 0;
		float curveAmountMov = flecha6.Evaluate(currentTime);
		float curveAmountColor = flechaColor.Evaluate (currentTime);
		float curveAmountScale = flechaScale.Evaluate (currentTime);
		Color color = flechaImg2.color;
		color.a = curveAmountColor;
		while(currentTime<1){
			currentTime += Time.deltaTime * flechaSpeed;
			curveAmountMov = flecha6.Evaluate(currentTime);
			curveAmountColor = flechaColor.Evaluate (currentTime);
			curveAmountScale = flechaScale.Evaluate (currentTime);
			flechaImg2.rectTransform.localPosition  = new Vector2(0,curveAmountMov);
			color.a = curveAmountColor;
			flechaImg2.color =color;
			flechaImg2.rectTransform.localScale = new Vector3(curveAmountScale, curveAmountScale, curveAmountScale);

			yield return null;
		}

		StartCoroutine(Animacion66());
	}
	/// <summary>
	/// Equips boot 0, the one bought in Boton2, and closes the equipment panel. panel7 gets
	/// localized texts but no arrow animation, so the arrow fields keep pointing at panel6's images
	/// with nothing driving them.
	/// </summary>
	public void Boton6(){
		StopAllCoroutines ();
		//Boton Final
		panel6.SetActive (false);
		
		equipar.EquiparBotas(0);
		equipar.Close ();
		panel7.SetActive (true);

		textEntrenador =panel7.transform.FindChild ("Text").GetComponent <Text > ();
		textEntrenador.text =Localization.GetString(Singleton<GameManager>.Instance.GameLanguage,"Tutorial.Tienda.Final");

		textFlecha =panel7.transform.FindChild ("Text (1)").GetComponent <Text > ();
		textFlecha.text =Localization.GetString(Singleton<GameManager>.Instance.GameLanguage,"TouchScreenToContinue");

	}
	/// <summary>
	/// Setting the flag comes before SaveData so that the completed state is what gets saved.
	/// Deactivating last makes the activeInHierarchy check in OnApplicationQuit false from then on,
	/// so a later quit is not reported as abandonment.
	/// </summary>
	public void BotonFinal(){
		Singleton<GameManager>.Instance.GamePersistentData.TutorialTienda = true;
		Singleton<GameManager>.Instance.SaveData ();
		Singleton<GameManager>.Instance.AnalyticsTutoTiendaComplete ();
		gameObject.SetActive (false);
	}
	/// <summary>
	/// Reports an abandoned tutorial only while this object is active in the hierarchy, that is,
	/// after Show and before BotonFinal, provided its parents are active.
	/// </summary>
	void OnApplicationQuit()
	{
		if (gameObject.activeInHierarchy ) {
			Singleton<GameManager>.Instance.AnalyticsTutoTiendaDejado ();
		}
	}
}
