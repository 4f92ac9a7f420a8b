/*
 * Drives the end-of-season sequence across three screens that must be walked in order. Show builds
 * the result message for the player's club from its division and final rank. For the top two it
 * spawns a spinning cup or medal; otherwise it opens the standings panel.
 * BotonContinueAPantallaDeAscensosYDespcensos lists promoted and relegated clubs, reading the
 * player's league table and drawing random clubs for the country's other divisions, and writes
 * their keys into GameManager. OfertasFinTemporada applies the player's own promotion or
 * relegation, then fills the offers screen with the current club plus one club per country, each
 * with a salary. Picking a row runs a chain of coroutines that share the selection through
 * tempTrans, tempTeam and presed; OK starts the chosen league and saves, while NO plays the same
 * animations backwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every lookup of the player's club goes through
/// GameManager.Instance.ligaJugador[GamePersistentData.Team - 1], so Team is treated as 1-based and
/// that entry must exist; the league loops assume 16 clubs per table, ranked 1 to 16.
/// </summary>
public class FinLiga : MonoBehaviour
{

	/// <summary>
	/// Result text, built by Show from localized format strings.
	/// </summary>
	public Text mensaje;
	public GameObject pantallaFinLiga;

	public GameObject pantallaDeAscensos;

	public GameObject pantallaFichajes;

	public MainMenuManager mainmenu;

	public PanelClasificacion clasificacion;

	public Image girogiro; // Brillo del giro en fin de liga (que da vueltas...

	/// <summary>
	/// Fraction of a full turn per second for GiroGiro. With the default 0 the glow never turns;
	/// 0.5 gives one turn every 2 seconds.
	/// </summary>
	public float giroBrilloSpeed = 0;

	public Transform posCopa;	// Va a rotar la copa
	/// <summary>
	/// Fraction of a full turn per second for AnimCopa's spin of posCopa; the default 0 leaves it
	/// at angle 0.
	/// </summary>
	public float velRotCopa = 0;

	/// <summary>
	/// Models spawned by Show under posCopa, kept so the continue button can destroy them; corona
	/// is created only for a first-division title, medalla only for second place.
	/// </summary>
	private GameObject  copa;
	private GameObject  corona;
	private GameObject medalla;

	public GameObject panelClasifica;

	/// <summary>
	/// Flag sprites indexed by country in OfertasFinTemporada: 0 Alemania, 1 Francia, 2 Inglaterra,
	/// 3 Italia, 4 España, so at least five entries are needed.
	/// </summary>
	public Sprite[] paises;
	/// <summary>
	/// Colours for the stay row in OfertasFinTemporada: index 0 is Francia's background and
	/// Inglaterra's label colour, 1 is España's background, 2 is Italia's background.
	/// </summary>
	public Color[] colores;

	public PopUptraspasos popup;

	/// <summary>
	/// Tint for the cup's first material when the title is won in division 3; other titles set it
	/// to white.
	/// </summary>
	public Color bronce;


	//PantallasDeAscensos

		//Campeones de primera
		public Text campeon;
		/// <summary>
		/// Each of these promotion-screen labels is written either from the player's league table
		/// or by CalcularResultadosOtrasLigas, depending on which division it belongs to.
		/// </summary>
		public Text subcampeon;
		//A la segunda
		public Text baja1a21;
		public Text baja1a22;
		//A la primera
		public Text sube2a11;
		public Text sube2a12;
		//A la tercera
		public Text baja2a31;
		public Text baja2a32;
		//A la segunda
		public Text sube3a21;
		public Text sube3a22;




		/// <summary>
		/// Table indices drawn by the latest CalcularResultadosOtrasLigas call; every call
		/// overwrites them, so they only mean something inside that call.
		/// </summary>
		private int primero;
		private int segundo;
		private int penultimo;
		private int ultimo;



		/// <summary>
		/// Player's division after promotion or relegation, stored by OfertasFinTemporada so that
		/// BotonContinuar can restart the league at that tier.
		/// </summary>
		private int divisio;
		/// <summary>
		/// Division of each country's interested club, found by key in OfertasFinTemporada. If a
		/// club is not found, the value from the previous season stays, and it starts at 0.
		/// </summary>
		private int divisioAle;
		private int divisioFra;
		private int divisioIng;
		private int divisioIta;
		private int divisioEsp;

		private string nombre;
		private string nombreAle;
		private string nombreFra;
		private string nombreIng;
		private string nombreIta;
		private string nombreEsp;

		/// <summary>
		/// Salaries drawn by DineroCobrara; the first four are read only after OfertasFinTemporada
		/// has put back their saved copies.
		/// </summary>
		private int cobraAle;
		private int cobraFra;
		private int cobraIng;
		private int cobraIta;
		private int cobraEsp;

		/// <summary>
		/// EquipLocal names of the offering clubs, compared with GameManager.Instance.equipaciones
		/// names to pick each row's icon.
		/// </summary>
		private string equipacionAle;
		private string equipacionIng;
		private string equipacionFra;
		private string equipacionIta;
		private string equipacionEsp;


	//PantallaDeFichajes
		//Fila 1
		public Text continuar;
		/// <summary>
		/// Stay-at-club row, filled by OfertasFinTemporada after the player's division has already
		/// been updated.
		/// </summary>
		public Text sueldoContinuar;
		public Text divisionContinuar;
		public Image iconoContinuar;

		public Image paisContinuar;

		//Fila 2
		public Text oferta1;
		/// <summary>
		/// Rows 2 to 6 always show Alemania, Francia, Inglaterra, Italia and España in that order,
		/// the same order as BotonFichaje1 to 5.
		/// </summary>
		public Text sueldoOferta1;
		public Text divisionOferta1;
		public Image iconoOferta1;

		//Fila 3
		public Text oferta2;
		public Text sueldoOferta2;
		public Text divisionOferta2;
		public Image iconoOferta2;

		//Fila 4
		public Text oferta3;
		public Text sueldoOferta3;
		public Text divisionOferta3;
		public Image iconoOferta3;

		//Fila 5
		public Text oferta4;
		public Text sueldoOferta4;
		public Text divisionOferta4;
		public Image iconoOferta4;

		//Fila 6
		public Text oferta5;
		public Text sueldoOferta5;
		public Text divisionOferta5;
		public Image iconoOferta5;



	void Start()
	{

	}

	/// <summary>
	/// Button start position saved by AnimPosBoton, so that BackPosBoton can rebuild identical
	/// curves and return the button there.
	/// </summary>
	private float postempX;
	private float postempY;




	void Update()
	{



	}

	//PrimeraPantalla

	//FIn de liga,, se muestra la copa /medalla y en funcion de el mensaje

	public AnimationCurve escudoEscala;
	/// <summary>
	/// Scale and Y-rotation curves for the chosen button, sampled forwards over time 0 to 1 when it
	/// is picked and backwards by BackScaleBoton and BackRotBoton.
	/// </summary>
	public AnimationCurve escudoRot;
	/// <summary>
	/// Selected button, set in AnimPosBoton and read by the glint and Back coroutines; it stays
	/// null until a button has been pressed.
	/// </summary>
	Transform tempTrans;
	/// <summary>
	/// Object name of the selected button, which Fichadooo switches on to pick the signing method.
	/// </summary>
	string tempTeam;

	/// <summary>
	/// Alpha curve for the darkside overlay over time 0 to 1.
	/// </summary>
	public AnimationCurve oscurecer;

	/// <summary>
	/// Picks one of four outcomes for the player's club: champion, runner-up, relegated (rank 15 or
	/// 16) or mid-table (3 to 14). Division 1 and divisions 2 and 3 have separate branches. Each
	/// localized key's text must hold placeholders for the arguments passed to string.Format, and
	/// the mid-table and relegation paths are the only ones that open the standings.
	/// </summary>
	public void Show()
	{
		gameObject.SetActive(true);
		mainmenu.botonPlay.SetActive(false); // Que no puedas pulsar en continuar...
		mainmenu.topBar.gameObject.SetActive(false);

		// Divisions count up from 1 as the top tier, so a value above 1 means the club can still
		// go up.
		if (GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].Division > 1)      // SI NO ES PRIMERA
		{
			// Below the top tier, ranks 1 and 2 both earn promotion.
			if (GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].Clasificacion < 3) // TERCERA Y SEGUNDA
			{
						if (GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].Clasificacion == 1)	// SI ES CAMPEON
						{
							// Arguments are a line break, the division number and the localized
							// league name.
							mensaje.text = string.Format(Localization.GetString(GameManager.Instance.GameLanguage,"Fintemporada.mensaje.win"),"\n", (GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].Division).ToString(), Localization.GetString(GameManager.Instance.GameLanguage,GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].LeagueName));

							// The cup is parented to posCopa, which AnimCopa spins, so the cup
							// turns with it.
							copa = Instantiate(Resources.Load("Copas/Copa_premier_league_game_SoloCopa"), posCopa) as GameObject;
							copa.transform.localScale = new Vector3 (1f,1f,1f);
							copa.transform.localEulerAngles = new Vector3 (-5f,0f,0f);
							copa.transform.localPosition = Vector3.zero;	//Reseteo de posicion local ya que saldria de puta bola

							//Color tercera difrente
							if(GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].Division == 3)
							{copa.GetComponent<Renderer>().materials[0].color = bronce;}
							else {copa.GetComponent<Renderer>().materials[0].color = Color.white;}

							// The glow is shown and spun for both winner and runner-up; only the
							// winner also gets the cup spin.
							girogiro.gameObject.SetActive(true);

							StartCoroutine (AnimCopa ());
							StartCoroutine (GiroGiro ());


						} else  //SI ES SUBCAMPEON
						{
							mensaje.text = string.Format(Localization.GetString(GameManager.Instance.GameLanguage,"Fintemporada.mensaje.second"),"\n", (GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].Division).ToString(), Localization.GetString(GameManager.Instance.GameLanguage,GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].LeagueName));


							// The medal gets no spin coroutine, so only the glow behind it turns;
							// its fixed scale, angles and offset place it inside posCopa.
							medalla = Instantiate(Resources.Load("Copas/medalla_Game"),posCopa) as GameObject;
							medalla.transform.localScale = new Vector3 (1.8f,1.8f,1.8f);
							medalla.transform.localEulerAngles = new Vector3 (-0.205f,-117.833f,56.951f);
							medalla.transform.localPosition = new Vector3 (-0.14f,0.465f,-0.031f);

							girogiro.gameObject.SetActive(true);

							StartCoroutine (GiroGiro ());


						}

				// Appended after either podium message. The target division is one lower: a
				// division 2 club reads 1, a division 3 club reads 2.
				mensaje.text = mensaje.text + string.Format(Localization.GetString(GameManager.Instance.GameLanguage,"Fintemporada.mensaje.ascenso"),"\n","\n",(GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].Division - 1).ToString(), Localization.GetString(GameManager.Instance.GameLanguage,GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].LeagueName));


			}else
			{
				// Ranks 15 and 16 of the 16-club table are the relegation places.
				if (GameManager.Instance.ligaJugador [GameManager.Instance.GamePersistentData.Team - 1].Clasificacion > 14) {


					// On this branch for divisions 2 and 3, two line breaks are put in front of
					// the message.
					mensaje.text ="\n\n" + string.Format(Localization.GetString(GameManager.Instance.GameLanguage,"Fintemporada.mensaje.baja"),"\n", (GameManager.Instance.ligaJugador [GameManager.Instance.GamePersistentData.Team - 1].Division).ToString (), Localization.GetString(GameManager.Instance.GameLanguage,GameManager.Instance.ligaJugador [GameManager.Instance.GamePersistentData.Team - 1].LeagueName));
					// Division 3 is the lowest tier, so no descent line is added for it.
					if (GameManager.Instance.ligaJugador [GameManager.Instance.GamePersistentData.Team - 1].Division == 3) {
						//NADA MAS
					}else
					{
						// Target division is one higher: a division 2 club reads 3.
						mensaje.text = mensaje.text +  string.Format(Localization.GetString(GameManager.Instance.GameLanguage,"Fintemporada.mensaje.descenso"),"\n","\n",(GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].Division + 1).ToString(), Localization.GetString(GameManager.Instance.GameLanguage,GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].LeagueName));
					}

				} else
				{

					// The arguments here are rank, division and league name, with no line-break
					// argument, so this key's placeholders differ from the other keys.
					mensaje.text ="\n\n" + string.Format(Localization.GetString(GameManager.Instance.GameLanguage,"Fintemporada.mensaje.nada"),(GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].Clasificacion).ToString(), (GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].Division).ToString(), Localization.GetString(GameManager.Instance.GameLanguage,GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].LeagueName));
				}

				// The non-podium paths open the standings through the PanelClasificacion on
				// panelClasifica, not through the clasificacion field.
				panelClasifica.GetComponent<PanelClasificacion> ().ShowFinLiga ();

			}

		} else
		{


				// Top tier: a title or second place, with no promotion line because nothing lies
				// above division 1.
				if (GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].Clasificacion < 3)
				{
					if (GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].Clasificacion == 1)	// SI ES CAMPEON
					{
						// The champion text takes only a line break and the league name, with no
						// division number.
						mensaje.text = string.Format(Localization.GetString(GameManager.Instance.GameLanguage,"Fintemporada.mensaje.Champion"),"\n", Localization.GetString(GameManager.Instance.GameLanguage,GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].LeagueName));

						copa = Instantiate(Resources.Load("Copas/Copa_premier_league_game_SoloCopa"), posCopa) as GameObject;
						// A first-division title adds a crown model next to the cup, also under
						// posCopa, so both turn together.
						corona = Instantiate(Resources.Load("Copas/Copa_premier_league_game_Corona"),posCopa) as GameObject;
						copa.transform.localScale = new Vector3 (1f,1f,1f);
						corona.transform.localScale = new Vector3 (1f,1f,1f);
						copa.transform.localEulerAngles = new Vector3 (-5f,0f,0f);
						corona.transform.localEulerAngles = new Vector3 (-5f,0f,0f);
						copa.transform.localPosition = Vector3.zero;//Reseteo de posicion local ya que saldria de puta bola
						corona.transform.localPosition = Vector3.zero;//Reseteo de posicion local ya que saldria de puta bola
						//Color tercera difrente
						if(GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].Division == 3)
						{
							copa.GetComponent<Renderer>().materials[0].color = bronce;}
						else {
							copa.GetComponent<Renderer>().materials[0].color = Color.white;}

						girogiro.gameObject.SetActive(true);

						StartCoroutine (AnimCopa ());
						StartCoroutine (GiroGiro ());


					} else  //SI ES SUBCAMPEON
					{
						mensaje.text = string.Format(Localization.GetString(GameManager.Instance.GameLanguage,"Fintemporada.mensaje.second"),"\n", (GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].Division).ToString(), Localization.GetString(GameManager.Instance.GameLanguage,GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].LeagueName));

						medalla = Instantiate(Resources.Load("Copas/medalla_Game"),posCopa) as GameObject;
						medalla.transform.localScale = new Vector3 (1.8f,1.8f,1.8f);
						medalla.transform.localEulerAngles = new Vector3 (-0.205f,-117.833f,56.951f);
						medalla.transform.localPosition = new Vector3 (-0.14f,0.465f,-0.031f);

						girogiro.gameObject.SetActive(true);

						StartCoroutine (GiroGiro ());


					}


				}else
				{
					if (GameManager.Instance.ligaJugador [GameManager.Instance.GamePersistentData.Team - 1].Clasificacion > 14) {

						// In division 1 the descent line is always added and names division 2.
						mensaje.text = string.Format(Localization.GetString(GameManager.Instance.GameLanguage,"Fintemporada.mensaje.baja"),"\n", (GameManager.Instance.ligaJugador [GameManager.Instance.GamePersistentData.Team - 1].Division).ToString (), Localization.GetString(GameManager.Instance.GameLanguage,GameManager.Instance.ligaJugador [GameManager.Instance.GamePersistentData.Team - 1].LeagueName));
							mensaje.text = mensaje.text + string.Format(Localization.GetString(GameManager.Instance.GameLanguage,"Fintemporada.mensaje.descenso"),"\n","\n",(GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].Division + 1).ToString(), Localization.GetString(GameManager.Instance.GameLanguage,GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].LeagueName));
					} else
					{
						mensaje.text = string.Format(Localization.GetString(GameManager.Instance.GameLanguage,"Fintemporada.mensaje.nada"),GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].Clasificacion.ToString(), GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].Division.ToString(), Localization.GetString(GameManager.Instance.GameLanguage,GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].LeagueName));
					}

					panelClasifica.GetComponent<PanelClasificacion> ().ShowFinLiga ();

				}

		}

	}



	/// <summary>
	/// Turns posCopa about Y from 0 to 360 degrees as t runs from 0 to 1 at velRotCopa per second,
	/// then starts a fresh copy of itself, so it has no end of its own. Example: velRotCopa 0.25
	/// gives one full turn every 4 seconds.
	/// </summary>
	IEnumerator AnimCopa ()
	{
		float t = 0;



		// A straight line maps progress to degrees, so t 0.5 gives 180.
		AnimationCurve giro = AnimationCurve.Linear (0f, 0f, 1f, 360f);

		while (t < 1) {
			t += Time.deltaTime*velRotCopa;

			posCopa.transform.localEulerAngles = new Vector3 (0, giro.Evaluate(t), 0f);

			yield return null;

		}
		// The fresh copy starts again at t 0, so the angle wraps from 360 back to 0.
		StartCoroutine (AnimCopa ());

	}


	// Botón del fin de liga para pasar a la pantalla de ascensos y descensos
	public void BotonContinueAPantallaDeAscensosYDespcensos()
	{

		if (AudioManager.Instance.effectBoton != null)
		{
			AudioManager.Instance.PlaySoundEffect(AudioManager.Instance.effectBoton);
		}

		// Leaves the result screen. The models spawned in Show are destroyed so they do not stay
		// under posCopa, and then the promotions screen opens.
		pantallaFinLiga.SetActive (false);
		Destroy (copa);
		Destroy (corona);
		Destroy (medalla);
		panelClasifica.SetActive (false);
		pantallaDeAscensos.SetActive (true);



		//-------------

		string pais = GameManager.Instance.ligaJugador [GameManager.Instance.GamePersistentData.Team - 1].LeagueName;
		// The player's table supplies the movers for its own division; the country's other two
		// divisions get random picks from CalcularResultadosOtrasLigas.
		int division = GameManager.Instance.ligaJugador [GameManager.Instance.GamePersistentData.Team - 1].Division;

		// Division 3 only sends its top two up, so the table fills only the sube3a2 labels: rank 1
		// goes to subeA2a1, rank 2 to subeA2a2.
		if (division == 3)
		{
			for(int i = 0;i<16;i++){
				CalcularResultadosOtrasLigas (1, pais);
				CalcularResultadosOtrasLigas (2, pais);
				if (GameManager.Instance.ligaJugador [i].Clasificacion == 1) {
					GameManager.Instance.subeA2a1 = GameManager.Instance.ligaJugador [i].Key;
					sube3a21.text = GameManager.Instance.ligaJugador [i].Name;
				}

				if (GameManager.Instance.ligaJugador [i].Clasificacion == 2) {
					GameManager.Instance.subeA2a2 = GameManager.Instance.ligaJugador [i].Key;
					sube3a22.text = GameManager.Instance.ligaJugador [i].Name;
				}
			}

		}

		// Division 2 sends ranks 1 and 2 up and ranks 15 and 16 down. Each rank is found by
		// scanning all 16 entries: a rank held by no club leaves its label unchanged, and if two
		// clubs share a rank the later one wins.
		if (division == 2) {

			CalcularResultadosOtrasLigas (1, pais);
			CalcularResultadosOtrasLigas (3, pais);
			for(int i = 0;i<16;i++){

				if (GameManager.Instance.ligaJugador [i].Clasificacion == 1){
					GameManager.Instance.subeA1a1 = GameManager.Instance.ligaJugador [i].Key;
					sube2a11.text = GameManager.Instance.ligaJugador [i].Name;
				}

				if (GameManager.Instance.ligaJugador [i].Clasificacion == 2) {
					GameManager.Instance.subeA1a2 = GameManager.Instance.ligaJugador [i].Key;
					sube2a12.text = GameManager.Instance.ligaJugador [i].Name;
				}

				if (GameManager.Instance.ligaJugador [i].Clasificacion == 15) {
					GameManager.Instance.bajaA3a1 = GameManager.Instance.ligaJugador [i].Key;
					baja2a31.text = GameManager.Instance.ligaJugador [i].Name;
				}

				if (GameManager.Instance.ligaJugador [i].Clasificacion == 16) {
					GameManager.Instance.bajaA3a2 = GameManager.Instance.ligaJugador [i].Key;
					baja2a32.text = GameManager.Instance.ligaJugador [i].Name;
				}
			}

		}

		// Division 1 records champion and runner-up instead of promotions, plus the two clubs
		// going down to division 2.
		if (division == 1) {

			CalcularResultadosOtrasLigas (2, pais);
			CalcularResultadosOtrasLigas (3, pais);
			for(int i = 0;i<16;i++){

				if (GameManager.Instance.ligaJugador [i].Clasificacion == 1){
					GameManager.Instance.campeon1a = GameManager.Instance.ligaJugador [i].Key;
					campeon.text = GameManager.Instance.ligaJugador [i].Name;
				}
				if (GameManager.Instance.ligaJugador [i].Clasificacion == 2) {
					GameManager.Instance.subcampeon1a = GameManager.Instance.ligaJugador [i].Key;
					subcampeon.text = GameManager.Instance.ligaJugador [i].Name;
				}

				if (GameManager.Instance.ligaJugador [i].Clasificacion == 15) {
					GameManager.Instance.bajaA2a1 = GameManager.Instance.ligaJugador [i].Key;
					baja1a21.text = GameManager.Instance.ligaJugador [i].Name;
				}

				if (GameManager.Instance.ligaJugador [i].Clasificacion == 16) {
					GameManager.Instance.bajaA2a2 = GameManager.Instance.ligaJugador [i].Key;
					baja1a22.text = GameManager.Instance.ligaJugador [i].Name;
				}
			}

		}




	}



	//Para las pantalla de ascensos, segun las ligas pondre unos ascendidos, y descendido, al corriente de lo demas

	private void CalcularResultadosOtrasLigas(int division,string pais)
	{
		// Fills one division's labels and GameManager keys for a country by drawing table indices
		// at random, not from standings. In division 1 the top two come from indices 0 to 5 and
		// the bottom two from 6 to 15, so the groups never overlap. The int Random.Range excludes
		// its upper bound, so (0, 6) yields 0 to 5.
		if (division == 1) {
			
			primero = UnityEngine.Random.Range (0, 6);
			segundo = UnityEngine.Random.Range (0, 6);
			// Draws again until the second pick differs, so one club cannot take both places.
			while (primero == segundo) {
				segundo = UnityEngine.Random.Range (0, 6);
			}

			penultimo = UnityEngine.Random.Range (6, 16);
			ultimo = UnityEngine.Random.Range (6, 16);
			while (penultimo == ultimo) {
				ultimo = UnityEngine.Random.Range (6, 16);
			}
		}else{
			// Divisions 2 and 3 draw all four indices from the whole table. Each redraw loop
			// rejects any index already taken, giving four distinct clubs; division 3 then uses
			// only the first two.
			primero = UnityEngine.Random.Range (0, 16);
			segundo = UnityEngine.Random.Range (0, 16);
			while (primero == segundo) {
				segundo = UnityEngine.Random.Range (0, 16);
			}

			penultimo = UnityEngine.Random.Range (0, 16);
			while (penultimo == primero || penultimo == segundo) {
				penultimo = UnityEngine.Random.Range (0, 16);
			}
			ultimo = UnityEngine.Random.Range (0, 16);
			while (ultimo == primero || ultimo == segundo || ultimo == penultimo) {
				ultimo = UnityEngine.Random.Range (0, 16);
			}
		}

		// The country string must match one of these five spellings exactly. Any other value
		// leaves all labels and keys as they were, although the random draws still happen.
		switch (pais) {
		case "España":
			// Each country repeats one pattern over its own three tables: division 1 writes
			// champion, runner-up and two relegated clubs; division 2 writes two promoted and two
			// relegated; division 3 writes only two promoted.
			if (division == 1)
			{
				campeon.text = GameManager.Instance.ligaEspanola1[primero].Name;
				GameManager.Instance.campeon1a = GameManager.Instance.ligaEspanola1[primero].Key;
				subcampeon.text = GameManager.Instance.ligaEspanola1[segundo].Name;
				GameManager.Instance.subcampeon1a = GameManager.Instance.ligaEspanola1[segundo].Key;


				baja1a21.text = GameManager.Instance.ligaEspanola1[penultimo].Name;
				GameManager.Instance.bajaA2a1 = GameManager.Instance.ligaEspanola1[penultimo].Key;
				baja1a22.text = GameManager.Instance.ligaEspanola1[ultimo].Name;
				GameManager.Instance.bajaA2a2 = GameManager.Instance.ligaEspanola1[ultimo].Key;

			}
			if (division == 2)
			{
				sube2a11.text = GameManager.Instance.ligaEspanola2[primero].Name;
				GameManager.Instance.subeA1a1 = GameManager.Instance.ligaEspanola2[primero].Key;

				sube2a12.text = GameManager.Instance.ligaEspanola2[segundo].Name;
				GameManager.Instance.subeA1a2 = GameManager.Instance.ligaEspanola2[segundo].Key;


				baja2a31.text = GameManager.Instance.ligaEspanola2[penultimo].Name;
				GameManager.Instance.bajaA3a1 = GameManager.Instance.ligaEspanola2[penultimo].Key;
				baja2a32.text = GameManager.Instance.ligaEspanola2[ultimo].Name;
				GameManager.Instance.bajaA3a2 = GameManager.Instance.ligaEspanola2[ultimo].Key;
			}
			if (division == 3)
			{
				sube3a21.text = GameManager.Instance.ligaEspanola3[primero].Name;
				GameManager.Instance.subeA2a1 = GameManager.Instance.ligaEspanola3[primero].Key;

				sube3a22.text = GameManager.Instance.ligaEspanola3[segundo].Name;
				GameManager.Instance.subeA2a2 = GameManager.Instance.ligaEspanola3[segundo].Key;
			}
			break;

		case "Alemania":
			if (division == 1)
			{
				campeon.text = GameManager.Instance.ligaAlemana1[primero].Name;
				GameManager.Instance.campeon1a = GameManager.Instance.ligaAlemana1[primero].Key;
				subcampeon.text = GameManager.Instance.ligaAlemana1[segundo].Name;
				GameManager.Instance.subcampeon1a = GameManager.Instance.ligaAlemana1[segundo].Key;


				baja1a21.text = GameManager.Instance.ligaAlemana1[penultimo].Name;
				GameManager.Instance.bajaA2a1 = GameManager.Instance.ligaAlemana1[penultimo].Key;
				baja1a22.text = GameManager.Instance.ligaAlemana1[ultimo].Name;
				GameManager.Instance.bajaA2a2 = GameManager.Instance.ligaAlemana1[ultimo].Key;
			}
			if (division == 2)
			{
				sube2a11.text = GameManager.Instance.ligaAlemana2[primero].Name;
				GameManager.Instance.subeA1a1 = GameManager.Instance.ligaAlemana2[primero].Key;

				sube2a12.text = GameManager.Instance.ligaAlemana2[segundo].Name;
				GameManager.Instance.subeA1a2 = GameManager.Instance.ligaAlemana2[segundo].Key;


				baja2a31.text = GameManager.Instance.ligaAlemana2[penultimo].Name;
				GameManager.Instance.bajaA3a1 = GameManager.Instance.ligaAlemana2[penultimo].Key;
				baja2a32.text = GameManager.Instance.ligaAlemana2[ultimo].Name;
				GameManager.Instance.bajaA3a2 = GameManager.Instance.ligaAlemana2[ultimo].Key;
			}
			if (division == 3)
			{
				sube3a21.text = GameManager.Instance.ligaAlemana3[primero].Name;
				GameManager.Instance.subeA2a1 = GameManager.Instance.ligaAlemana3[primero].Key;

				sube3a22.text = GameManager.Instance.ligaAlemana3[segundo].Name;
				GameManager.Instance.subeA2a2 = GameManager.Instance.ligaAlemana3[segundo].Key;
			}
			break;

		case "Francia":
			if (division == 1)
			{
				campeon.text = GameManager.Instance.ligaFrancesa1[primero].Name;
				GameManager.Instance.campeon1a = GameManager.Instance.ligaFrancesa1[primero].Key;
				subcampeon.text = GameManager.Instance.ligaFrancesa1[segundo].Name;
				GameManager.Instance.subcampeon1a = GameManager.Instance.ligaFrancesa1[segundo].Key;


				baja1a21.text = GameManager.Instance.ligaFrancesa1[penultimo].Name;
				GameManager.Instance.bajaA2a1 = GameManager.Instance.ligaFrancesa1[penultimo].Key;
				baja1a22.text = GameManager.Instance.ligaFrancesa1[ultimo].Name;
				GameManager.Instance.bajaA2a2 = GameManager.Instance.ligaFrancesa1[ultimo].Key;
			}
			if (division == 2)
			{
				sube2a11.text = GameManager.Instance.ligaFrancesa2[primero].Name;
				GameManager.Instance.subeA1a1 = GameManager.Instance.ligaFrancesa2[primero].Key;

				sube2a12.text = GameManager.Instance.ligaFrancesa2[segundo].Name;
				GameManager.Instance.subeA1a2 = GameManager.Instance.ligaFrancesa2[segundo].Key;


				baja2a31.text = GameManager.Instance.ligaFrancesa2[penultimo].Name;
				GameManager.Instance.bajaA3a1 = GameManager.Instance.ligaFrancesa2[penultimo].Key;
				baja2a32.text = GameManager.Instance.ligaFrancesa2[ultimo].Name;
				GameManager.Instance.bajaA3a2 = GameManager.Instance.ligaFrancesa2[ultimo].Key;
			}
			if (division == 3)
			{
				sube3a21.text = GameManager.Instance.ligaFrancesa3[primero].Name;
				GameManager.Instance.subeA2a1 = GameManager.Instance.ligaFrancesa3[primero].Key;

				sube3a22.text = GameManager.Instance.ligaFrancesa3[segundo].Name;
				GameManager.Instance.subeA2a2 = GameManager.Instance.ligaFrancesa3[segundo].Key;
			}
			break;

		case "Italia":
			if (division == 1)
			{
				campeon.text = GameManager.Instance.ligaItaliana1[primero].Name;
				GameManager.Instance.campeon1a = GameManager.Instance.ligaItaliana1[primero].Key;
				subcampeon.text = GameManager.Instance.ligaItaliana1[segundo].Name;
				GameManager.Instance.subcampeon1a = GameManager.Instance.ligaItaliana1[segundo].Key;


				baja1a21.text = GameManager.Instance.ligaItaliana1[penultimo].Name;
				GameManager.Instance.bajaA2a1 = GameManager.Instance.ligaItaliana1[penultimo].Key;
				baja1a22.text = GameManager.Instance.ligaItaliana1[ultimo].Name;
				GameManager.Instance.bajaA2a2 = GameManager.Instance.ligaItaliana1[ultimo].Key;
			}
			if (division == 2)
			{
				sube2a11.text = GameManager.Instance.ligaItaliana2[primero].Name;
				GameManager.Instance.subeA1a1 = GameManager.Instance.ligaItaliana2[primero].Key;

				sube2a12.text = GameManager.Instance.ligaItaliana2[segundo].Name;
				GameManager.Instance.subeA1a2 = GameManager.Instance.ligaItaliana2[segundo].Key;


				baja2a31.text = GameManager.Instance.ligaItaliana2[penultimo].Name;
				GameManager.Instance.bajaA3a1 = GameManager.Instance.ligaItaliana2[penultimo].Key;
				baja2a32.text = GameManager.Instance.ligaItaliana2[ultimo].Name;
				GameManager.Instance.bajaA3a2 = GameManager.Instance.ligaItaliana2[ultimo].Key;
			}
			if (division == 3)
			{
				sube3a21.text = GameManager.Instance.ligaItaliana3[primero].Name;
				GameManager.Instance.subeA2a1 = GameManager.Instance.ligaItaliana3[primero].Key;

				sube3a22.text = GameManager.Instance.ligaItaliana3[segundo].Name;
				GameManager.Instance.subeA2a2 = GameManager.Instance.ligaItaliana3[segundo].Key;
			}
			break;

		case "Inglaterra":

			if (division == 1)
			{
				campeon.text = GameManager.Instance.ligaInglesa1[primero].Name;
				GameManager.Instance.campeon1a = GameManager.Instance.ligaInglesa1[primero].Key;
				subcampeon.text = GameManager.Instance.ligaInglesa1[segundo].Name;
				GameManager.Instance.subcampeon1a = GameManager.Instance.ligaInglesa1[segundo].Key;


				baja1a21.text = GameManager.Instance.ligaInglesa1[penultimo].Name;
				GameManager.Instance.bajaA2a1 = GameManager.Instance.ligaInglesa1[penultimo].Key;
				baja1a22.text = GameManager.Instance.ligaInglesa1[ultimo].Name;
				GameManager.Instance.bajaA2a2 = GameManager.Instance.ligaInglesa1[ultimo].Key;
			}
			if (division == 2)
			{
				sube2a11.text = GameManager.Instance.ligaInglesa2[primero].Name;
				GameManager.Instance.subeA1a1 = GameManager.Instance.ligaInglesa2[primero].Key;

				sube2a12.text = GameManager.Instance.ligaInglesa2[segundo].Name;
				GameManager.Instance.subeA1a2 = GameManager.Instance.ligaInglesa2[segundo].Key;


				baja2a31.text = GameManager.Instance.ligaInglesa2[penultimo].Name;
				GameManager.Instance.bajaA3a1 = GameManager.Instance.ligaInglesa2[penultimo].Key;
				baja2a32.text = GameManager.Instance.ligaInglesa2[ultimo].Name;
				GameManager.Instance.bajaA3a2 = GameManager.Instance.ligaInglesa2[ultimo].Key;
			}
			if (division == 3)
			{
				sube3a21.text = GameManager.Instance.ligaInglesa3[primero].Name;
				GameManager.Instance.subeA2a1 = GameManager.Instance.ligaInglesa3[primero].Key;

				sube3a22.text = GameManager.Instance.ligaInglesa3[segundo].Name;
				GameManager.Instance.subeA2a2 = GameManager.Instance.ligaInglesa3[segundo].Key;
			}
			break;

		}
	}


	//Botón despues de pasar por la pantalla de ascensos y descensos para ir a la pantalla de ofertas
	public void OfertasFinTemporada()
	{

		if (AudioManager.Instance.effectBoton != null)
		{
			AudioManager.Instance.PlaySoundEffect(AudioManager.Instance.effectBoton);
		}

		//Primero hago los ascensos y descensos en mi equipo
		if (GameManager.Instance.ligaJugador [GameManager.Instance.GamePersistentData.Team - 1].Clasificacion == 1 || GameManager.Instance.ligaJugador [GameManager.Instance.GamePersistentData.Team - 1].Clasificacion == 2) 
		{
			// Ranks 1 and 2 move the club up one tier unless it is already in division 1. The
			// Division field itself changes, so every later read in this method sees the new tier;
			// for example, rank 2 in division 3 becomes division 2.
			if (GameManager.Instance.ligaJugador [GameManager.Instance.GamePersistentData.Team - 1].Division != 1) 
			{
				GameManager.Instance.ligaJugador [GameManager.Instance.GamePersistentData.Team - 1].Division--;
			}
		}

		// Ranks 15 and 16 move the club down one tier unless it is already in division 3.
		if (GameManager.Instance.ligaJugador [GameManager.Instance.GamePersistentData.Team - 1].Clasificacion == 15 || GameManager.Instance.ligaJugador [GameManager.Instance.GamePersistentData.Team - 1].Clasificacion == 16) 
		{
			if (GameManager.Instance.ligaJugador [GameManager.Instance.GamePersistentData.Team - 1].Division != 3) 
			{
				GameManager.Instance.ligaJugador [GameManager.Instance.GamePersistentData.Team - 1].Division++;
			}
		}

		// The offers screen is filled from here on; the tier change above has to come first so
		// that divisionContinuar shows the new division.
		pantallaDeAscensos.SetActive (false);
		pantallaFichajes.SetActive (true);

		//Y lo primero en la PantallaFichajes es el equipo con el que yo milito en la liga, luego 5 equipos de otras ligas,
		//1 de cada pais que son de mejor division y me acogen dependiendo de los puntos conseguidos
		//Column 1
		continuar.text = GameManager.Instance.ligaJugador [GameManager.Instance.GamePersistentData.Team - 1].Name;
		divisionContinuar.text = Localization.GetString(GameManager.Instance.GameLanguage,"Fichar.Division") + ": " + GameManager.Instance.ligaJugador [GameManager.Instance.GamePersistentData.Team - 1].Division.ToString();
		// The stay option shows the club's current GainedCoins as its salary, unchanged from this
		// season.
		sueldoContinuar.text = GameManager.Instance.GamePersistentData.GainedCoins.ToString();

		string equipacionContinuar = GameManager.Instance.ligaJugador [GameManager.Instance.GamePersistentData.Team - 1].EquipLocal;

			// Every entry is compared, so when several share the name the last one sets the icon;
			// with no match the sprite keeps its earlier value.
			for (int i = 0; i < GameManager.Instance.equipaciones.Length; i++) {
				if (GameManager.Instance.equipaciones [i].name == equipacionContinuar) {
					iconoContinuar.sprite = GameManager.Instance.equipaciones [i].iconoEquipacion;
				}
			}

			string pais = GameManager.Instance.ligaJugador [GameManager.Instance.GamePersistentData.Team - 1].LeagueName;

			// Each country sets its flag and recolours the stay button's background and label. The
			// named child path must exist, because a missing name makes the next FindChild call
			// throw a NullReferenceException.
			if (pais == "Alemania") {
				paisContinuar.sprite = paises [0];
				var back = transform.FindChild ("PanelFichajes").FindChild ("PanelBotones").FindChild ("ButtonContinuar").FindChild ("Image (1)").GetComponent<Image> ();
				back.color = Color.black;
				back.GetComponentInChildren<Text> ().color = Color.white;
			} else if (pais == "Francia") {
				paisContinuar.sprite = paises [1];
				var back = transform.FindChild ("PanelFichajes").FindChild ("PanelBotones").FindChild ("ButtonContinuar").FindChild ("Image (1)").GetComponent<Image> ();
				back.color = colores [0];
				back.GetComponentInChildren<Text> ().color = Color.white;
			}else if (pais == "Inglaterra") {
				paisContinuar.sprite = paises [2];
				var back = transform.FindChild ("PanelFichajes").FindChild ("PanelBotones").FindChild ("ButtonContinuar").FindChild ("Image (1)").GetComponent<Image> ();
				back.color = Color.white;
				back.GetComponentInChildren<Text> ().color = colores [0];
			}else if (pais == "Italia") {
				paisContinuar.sprite = paises [3];
				var back = transform.FindChild ("PanelFichajes").FindChild ("PanelBotones").FindChild ("ButtonContinuar").FindChild ("Image (1)").GetComponent<Image> ();
				back.color = colores [2];
				back.GetComponentInChildren<Text> ().color = Color.white;
			}else if (pais == "España") {
				paisContinuar.sprite = paises [4];
				var back = transform.FindChild ("PanelFichajes").FindChild ("PanelBotones").FindChild ("ButtonContinuar").FindChild ("Image (1)").GetComponent<Image> ();
				back.color = colores [1];
				back.GetComponentInChildren<Text> ().color = Color.white;
			}

			//Guardo temporalmente mi equipo para no perderlo de vista
			GameManager.Instance.tempEquipo = GameManager.Instance.ligaJugador [GameManager.Instance.GamePersistentData.Team - 1].Key;
			// BotonContinuar reads this stored tier to restart the league if the player stays.
			divisio = GameManager.Instance.ligaJugador [GameManager.Instance.GamePersistentData.Team - 1].Division;
			GameManager.Instance.ActualizarLigas (GameManager.Instance.ligaJugador [GameManager.Instance.GamePersistentData.Team - 1].LeagueName);
			// The loop below reads equipoAleman, equipoIngles, equipoItaliano, equipoFrances and
			// equipoEspanol as club keys once these two calls have run.
			GameManager.Instance.EquiposInteresados ();

			// Each country's three tables are searched by key at the same index, assuming 16 clubs
			// per table. A later match overwrites an earlier one, and a key found nowhere leaves
			// that country's fields from the previous call.
			for(int i=0;i<16;i++){

				if (GameManager.Instance.ligaAlemana1 [i].Key == GameManager.Instance.equipoAleman) {
					divisioAle = GameManager.Instance.ligaAlemana1 [i].Division;
					nombreAle = GameManager.Instance.ligaAlemana1 [i].Name;
					equipacionAle = GameManager.Instance.ligaAlemana1 [i].EquipLocal;
				}
				if(GameManager.Instance.ligaAlemana2 [i].Key == GameManager.Instance.equipoAleman){
					divisioAle = GameManager.Instance.ligaAlemana2 [i].Division;
					nombreAle = GameManager.Instance.ligaAlemana2 [i].Name;
					equipacionAle = GameManager.Instance.ligaAlemana2 [i].EquipLocal;
				}
				if(GameManager.Instance.ligaAlemana3 [i].Key == GameManager.Instance.equipoAleman){
					divisioAle = GameManager.Instance.ligaAlemana3 [i].Division;
					nombreAle = GameManager.Instance.ligaAlemana3 [i].Name;
					equipacionAle = GameManager.Instance.ligaAlemana3 [i].EquipLocal;
				}

				if (GameManager.Instance.ligaInglesa1 [i].Key == GameManager.Instance.equipoIngles) {
					divisioIng = GameManager.Instance.ligaInglesa1 [i].Division;
					nombreIng = GameManager.Instance.ligaInglesa1 [i].Name;
					equipacionIng = GameManager.Instance.ligaInglesa1 [i].EquipLocal;
				}
				if (GameManager.Instance.ligaInglesa2 [i].Key == GameManager.Instance.equipoIngles){
					divisioIng = GameManager.Instance.ligaInglesa2 [i].Division;
					nombreIng = GameManager.Instance.ligaInglesa2 [i].Name;
					equipacionIng = GameManager.Instance.ligaInglesa2 [i].EquipLocal;
				}
				if (GameManager.Instance.ligaInglesa3 [i].Key == GameManager.Instance.equipoIngles){
					divisioIng = GameManager.Instance.ligaInglesa3 [i].Division;
					nombreIng = GameManager.Instance.ligaInglesa3 [i].Name;
					equipacionIng = GameManager.Instance.ligaInglesa3 [i].EquipLocal;
				}

				if (GameManager.Instance.ligaItaliana1 [i].Key == GameManager.Instance.equipoItaliano) {
					divisioIta = GameManager.Instance.ligaItaliana1 [i].Division;
					nombreIta = GameManager.Instance.ligaItaliana1 [i].Name;
					equipacionIta = GameManager.Instance.ligaItaliana1 [i].EquipLocal;
				}
				if (GameManager.Instance.ligaItaliana2 [i].Key == GameManager.Instance.equipoItaliano){
					divisioIta = GameManager.Instance.ligaItaliana2 [i].Division;
					nombreIta = GameManager.Instance.ligaItaliana2 [i].Name;
					equipacionIta = GameManager.Instance.ligaItaliana2 [i].EquipLocal;
				}
				if (GameManager.Instance.ligaItaliana3 [i].Key == GameManager.Instance.equipoItaliano){
					divisioIta = GameManager.Instance.ligaItaliana3 [i].Division;
					nombreIta = GameManager.Instance.ligaItaliana3 [i].Name;
					equipacionIta = GameManager.Instance.ligaItaliana3 [i].EquipLocal;
				}

				if (GameManager.Instance.ligaFrancesa1 [i].Key == GameManager.Instance.equipoFrances) {
					divisioFra = GameManager.Instance.ligaFrancesa1 [i].Division;
					nombreFra = GameManager.Instance.ligaFrancesa1 [i].Name;
					equipacionFra = GameManager.Instance.ligaFrancesa1 [i].EquipLocal;
				}
				if (GameManager.Instance.ligaFrancesa2 [i].Key == GameManager.Instance.equipoFrances){
					divisioFra = GameManager.Instance.ligaFrancesa2 [i].Division;
					nombreFra = GameManager.Instance.ligaFrancesa2 [i].Name;
					equipacionFra = GameManager.Instance.ligaFrancesa2 [i].EquipLocal;
				}
				if (GameManager.Instance.ligaFrancesa3 [i].Key == GameManager.Instance.equipoFrances){
					divisioFra = GameManager.Instance.ligaFrancesa3 [i].Division;
					nombreFra = GameManager.Instance.ligaFrancesa3 [i].Name;
					equipacionFra = GameManager.Instance.ligaFrancesa3 [i].EquipLocal;
				}

				if (GameManager.Instance.ligaEspanola1 [i].Key == GameManager.Instance.equipoEspanol) {
					divisioEsp = GameManager.Instance.ligaEspanola1 [i].Division;
					nombreEsp = GameManager.Instance.ligaEspanola1 [i].Name;
					equipacionEsp = GameManager.Instance.ligaEspanola1 [i].EquipLocal;
				}
				if (GameManager.Instance.ligaEspanola2 [i].Key == GameManager.Instance.equipoEspanol){
					divisioEsp = GameManager.Instance.ligaEspanola2 [i].Division;
					nombreEsp = GameManager.Instance.ligaEspanola2 [i].Name;
					equipacionEsp = GameManager.Instance.ligaEspanola2 [i].EquipLocal;
				}
				if (GameManager.Instance.ligaEspanola3 [i].Key == GameManager.Instance.equipoEspanol){
					divisioEsp = GameManager.Instance.ligaEspanola3 [i].Division;
					nombreEsp = GameManager.Instance.ligaEspanola3 [i].Name;
					equipacionEsp = GameManager.Instance.ligaEspanola3 [i].EquipLocal;
				}
			}

			// Every offer takes its salary band from its own club's division: DineroCobrara draws
			// all five from one band, so it runs once per club and keeps that club's salary.
			DineroCobrara (divisioAle); int tempCobraAle = cobraAle;
			DineroCobrara (divisioFra); int tempCobraFra = cobraFra;
			DineroCobrara (divisioIng); int tempCobraIng = cobraIng;
			DineroCobrara (divisioIta); int tempCobraIta = cobraIta;
			DineroCobrara (divisioEsp);
			// Worked example: with divisioAle 2 and divisioEsp 1, the first call draws cobraAle
			// between 50 and 80 and it is saved, and the last call draws cobraEsp in the
			// first-division band. The four saved values then replace the ones that last call
			// overwrote.
			cobraAle = tempCobraAle; cobraFra = tempCobraFra; cobraIng = tempCobraIng; cobraIta = tempCobraIta;

			//Y los siguientes 5(que me acogen) son estas variables
			//Column2
			oferta1.text = nombreAle;
			// The division shown is the offering club's own table division, and BotonFichaje1 to 5
			// pass that same value to EmpezarNuevaLiga if the row is chosen.
			divisionOferta1.text = Localization.GetString(GameManager.Instance.GameLanguage,"Fichar.Division") + ": " + divisioAle.ToString();
			sueldoOferta1.text = cobraAle.ToString();
			//Column3
			oferta2.text = nombreFra;
			divisionOferta2.text = Localization.GetString(GameManager.Instance.GameLanguage,"Fichar.Division") + ": " + divisioFra.ToString();
			sueldoOferta2.text = cobraFra.ToString();
			//Column4
			oferta3.text = nombreIng;
			divisionOferta3.text = Localization.GetString(GameManager.Instance.GameLanguage,"Fichar.Division") + ": " + divisioIng.ToString();
			sueldoOferta3.text = cobraIng.ToString();
			//Column5
			oferta4.text = nombreIta;
			divisionOferta4.text = Localization.GetString(GameManager.Instance.GameLanguage,"Fichar.Division") + ": " + divisioIta.ToString();
			sueldoOferta4.text = cobraIta.ToString();
			//Column6
			oferta5.text = nombreEsp;
			divisionOferta5.text = Localization.GetString(GameManager.Instance.GameLanguage,"Fichar.Division") + ": " + divisioEsp.ToString();
			sueldoOferta5.text = cobraEsp.ToString();


			// A single pass over the kit list sets all five icons; a name with no match leaves its
			// icon as it was.
			for (int i = 0; i < GameManager.Instance.equipaciones.Length; i++) {
				if (GameManager.Instance.equipaciones [i].name == equipacionAle) {
					iconoOferta1.sprite = GameManager.Instance.equipaciones [i].iconoEquipacion;
				}
				if (GameManager.Instance.equipaciones [i].name == equipacionFra) {
					iconoOferta2.sprite = GameManager.Instance.equipaciones [i].iconoEquipacion;
				}
				if (GameManager.Instance.equipaciones [i].name == equipacionIng) {
					iconoOferta3.sprite = GameManager.Instance.equipaciones [i].iconoEquipacion;
				}
				if (GameManager.Instance.equipaciones [i].name == equipacionIta) {
					iconoOferta4.sprite = GameManager.Instance.equipaciones [i].iconoEquipacion;
				}
				if (GameManager.Instance.equipaciones [i].name == equipacionEsp) {
					iconoOferta5.sprite = GameManager.Instance.equipaciones [i].iconoEquipacion;
				}
			}
	}

	//Sueldos basados en la division del equipo
	private void DineroCobrara(int division)
	{
		// Sets all five salaries from one band chosen by the given division. Bounds are written
		// one higher because the int Random.Range excludes its maximum: division 2 gives 50 to 80
		// and division 3 gives 20 to 50. Any other value, such as 0 for a club that was not found,
		// changes nothing.
		switch (division)
		{
		case 1:
			// In division 1 the band depends on whether GameManager.Instance.equipoEspanol is at
			// most 5: 120 to 150 if so, otherwise 80 to 120, and either branch can produce 120.
			if (GameManager.Instance.equipoEspanol <= 5) {
				cobraAle = UnityEngine.Random.Range (120, 151);
				cobraEsp = UnityEngine.Random.Range (120, 151);
				cobraIta = UnityEngine.Random.Range (120, 151);
				cobraFra = UnityEngine.Random.Range (120, 151);
				cobraIng = UnityEngine.Random.Range (120, 151);
			} else {
				cobraAle = UnityEngine.Random.Range (80, 121);
				cobraEsp = UnityEngine.Random.Range (80, 121);
				cobraIta = UnityEngine.Random.Range (80, 121);
				cobraFra = UnityEngine.Random.Range (80, 121);
				cobraIng = UnityEngine.Random.Range (80, 121);
			}

			break;

		case 2:
			cobraAle = UnityEngine.Random.Range (50,  81);
			cobraEsp = UnityEngine.Random.Range (50,  81);
			cobraIta = UnityEngine.Random.Range (50,  81);
			cobraFra = UnityEngine.Random.Range (50,  81);
			cobraIng = UnityEngine.Random.Range (50,  81);

			break;

		case 3:
			cobraAle = UnityEngine.Random.Range (20,  51);
			cobraEsp = UnityEngine.Random.Range (20,  51);
			cobraIta = UnityEngine.Random.Range (20,  51);
			cobraFra = UnityEngine.Random.Range (20,  51);
			cobraIng = UnityEngine.Random.Range (20,  51);

			break;

		}
	}

		public void BotonContinuar()
	{

			// Restarts the same league at the tier stored in divisio by OfertasFinTemporada.
			// Salary, Aficion and Entrenador stay as they are, and SaveData is the last step,
			// after the new league has started and the menu is restored.
			GameManager.Instance.EmpezarNuevaLiga (GameManager.Instance.ligaJugador [GameManager.Instance.GamePersistentData.Team - 1].LeagueName, divisio);
			mainmenu.UpdateValues();
			gameObject.SetActive (false);
			mainmenu.Atras ();
			mainmenu.botonPlay.SetActive(true); // Ya vuelvo al menu principal y pulso en continuar...
			mainmenu.topBar.gameObject.SetActive(true);
			GameManager.Instance.SaveData();

	}
	//BotonesFichajes
	public void BotonFichaje1()
	{
		// Puts the chosen club's key in tempEquipo before EmpezarNuevaLiga starts that country's
		// league at the club's division. The offered salary then replaces GainedCoins, Aficion and
		// Entrenador restart at 30, and data is saved last.
		GameManager.Instance.tempEquipo = GameManager.Instance.equipoAleman;
		GameManager.Instance.EmpezarNuevaLiga ("Alemania", divisioAle);
		mainmenu.UpdateValues();
		GameManager.Instance.GamePersistentData.GainedCoins = cobraAle;
		GameManager.Instance.GamePersistentData.Aficion = 30f;
		GameManager.Instance.GamePersistentData.Entrenador = 30f;
		gameObject.SetActive (false);
		mainmenu.botonPlay.SetActive(true); // Ya vuelvo al menu principal y pulso en continuar...
		mainmenu.topBar.gameObject.SetActive(true);
		mainmenu.Atras ();

		// The transfer popup is shown once this panel is closed and the menu has gone back.
		popup.ShowTraspasadoPopUp ();
		GameManager.Instance.SaveData();
	}

	public void BotonFichaje2()
	{
		// Same steps as BotonFichaje1, for the French offer in row 2.
		GameManager.Instance.tempEquipo = GameManager.Instance.equipoFrances;
		GameManager.Instance.EmpezarNuevaLiga ("Francia", divisioFra);
		mainmenu.UpdateValues();
		GameManager.Instance.GamePersistentData.GainedCoins = cobraFra;
		GameManager.Instance.GamePersistentData.Aficion = 30f;
		GameManager.Instance.GamePersistentData.Entrenador = 30f;
		gameObject.SetActive (false);
		mainmenu.botonPlay.SetActive(true); // Ya vuelvo al menu principal y pulso en continuar...
		mainmenu.topBar.gameObject.SetActive(true);
		mainmenu.Atras ();

		popup.ShowTraspasadoPopUp ();

		GameManager.Instance.SaveData();
	}

	public void BotonFichaje3()
	{
		// Same steps for the English offer in row 3.
		GameManager.Instance.tempEquipo = GameManager.Instance.equipoIngles;
		GameManager.Instance.EmpezarNuevaLiga ("Inglaterra", divisioIng);
		mainmenu.UpdateValues();
		GameManager.Instance.GamePersistentData.GainedCoins = cobraIng;
		GameManager.Instance.GamePersistentData.Aficion = 30f;
		GameManager.Instance.GamePersistentData.Entrenador = 30f;
		gameObject.SetActive (false);
		mainmenu.botonPlay.SetActive(true); // Ya vuelvo al menu principal y pulso en continuar...
		mainmenu.topBar.gameObject.SetActive(true);
		mainmenu.Atras ();

		popup.ShowTraspasadoPopUp ();
		GameManager.Instance.SaveData();
	}

	public void BotonFichaje4()
	{
		// Same steps for the Italian offer in row 4.
		GameManager.Instance.tempEquipo = GameManager.Instance.equipoItaliano;
		GameManager.Instance.EmpezarNuevaLiga ("Italia", divisioIta);
		mainmenu.UpdateValues();
		GameManager.Instance.GamePersistentData.GainedCoins = cobraIta;
		GameManager.Instance.GamePersistentData.Aficion = 30f;
		GameManager.Instance.GamePersistentData.Entrenador = 30f;
		gameObject.SetActive (false);
		mainmenu.botonPlay.SetActive(true); // Ya vuelvo al menu principal y pulso en continuar...
		mainmenu.topBar.gameObject.SetActive(true);
		mainmenu.Atras ();

		popup.ShowTraspasadoPopUp ();
		GameManager.Instance.SaveData();
	}

	public void BotonFichaje5()
	{
		// Same steps for the Spanish offer in row 5.
		GameManager.Instance.tempEquipo = GameManager.Instance.equipoEspanol;
		GameManager.Instance.EmpezarNuevaLiga ("España", divisioEsp);
		mainmenu.UpdateValues();
		GameManager.Instance.GamePersistentData.GainedCoins = cobraEsp;
		GameManager.Instance.GamePersistentData.Aficion = 30f;
		GameManager.Instance.GamePersistentData.Entrenador = 30f;
		gameObject.SetActive (false);
		mainmenu.botonPlay.SetActive(true); // Ya vuelvo al menu principal y pulso en continuar...
		mainmenu.topBar.gameObject.SetActive(true);
		mainmenu.Atras ();

		popup.ShowTraspasadoPopUp ();
		GameManager.Instance.SaveData();
	}
	//Animacion giro brilloGiro
	IEnumerator GiroGiro ()
	{
		// Rotates girogiro about Z from 0 to 360 degrees at giroBrilloSpeed turns per second, then
		// starts itself again, so it keeps turning while this component runs. The angle is set
		// once before the loop so the first frame begins at 0.
		float currentTime = 0;


		AnimationCurve animgiro = AnimationCurve.Linear (0f, 0f, 1f, 360f);

		float curveAmount = animgiro.Evaluate (currentTime); // Cada velocidad va a ser gracias a su curva de animación...
		girogiro.transform.localEulerAngles = new Vector3(0f,0f,curveAmount);

		while (currentTime < 1f)
		{
			currentTime += Time.deltaTime*giroBrilloSpeed;

			curveAmount = animgiro.Evaluate(currentTime);

			girogiro.transform.localEulerAngles = new Vector3(0f,0f,curveAmount);

			yield return null;
		}
		StartCoroutine (GiroGiro ());
	}
		

	//Animacion de la pantalla de fichajes
	IEnumerator OscurecerFondo()
	{
		// The overlay is activated first so the fade can be seen. Its alpha then follows the
		// oscurecer curve over 1/movSpeed seconds; only alpha is changed, so the overlay's own
		// colour stays. With movSpeed 2 the fade takes half a second; with 0 the loop never ends.
		darkside.gameObject.SetActive(true);

		float currentTime = 0f;



		float curveAmount = oscurecer.Evaluate(currentTime);
		Color black = darkside.color;
		black.a = curveAmount;
		darkside.color = black;

		while (currentTime < 1f)
		{
			currentTime += Time.deltaTime*movSpeed;

			curveAmount = oscurecer.Evaluate(currentTime);
			black = darkside.color;
			black.a = curveAmount;
			darkside.color = black;

			yield return null;
		}

		yield return null;
	}

	//Recojo la coroutina de aparicion del boton ok y la coco del boton no en una
	void AnimacionBotonesConfirmacion()
	{
		// Both slide-ins start on the same frame, so the two buttons move as a mirrored pair.
		StartCoroutine (ApareceBotonNO ());
		StartCoroutine (ApareceBotonOK ());
	}

		//Botón OK aparece
		IEnumerator ApareceBotonOK()
		{
			// Slides ok along X by the animOk curve at a fixed Y of -710, over 1/movSpeed seconds.
			float currentTime = 0f;


			float curveAmount = animOk.Evaluate(currentTime);
			ok.transform.localPosition = new Vector3(curveAmount,-710f,0f);

			while (currentTime < 1f)
			{
				currentTime += Time.deltaTime*movSpeed;

				curveAmount = animOk.Evaluate(currentTime);
				ok.transform.localPosition = new Vector3(curveAmount,-710f,0f);

				yield return null;
			}

			yield return null;
		}

		//Botón NO aparece
		IEnumerator ApareceBotonNO()
		{
			// Uses the same animOk curve negated, so no takes the mirror position: a curve value
			// of 300 puts ok at 300 and no at -300.
			float currentTime = 0f;



			float curveAmount = animOk.Evaluate(currentTime);
			no.transform.localPosition = new Vector3(curveAmount*-1,-710f,0f);

			while (currentTime < 1f)
			{
				currentTime += Time.deltaTime*movSpeed;


				curveAmount = animOk.Evaluate(currentTime);
				no.transform.localPosition = new Vector3(curveAmount*-1,-710f,0f);

				yield return null;
			}

			yield return null;
		}

	/// <summary>
	/// Particle effect played by Fichadooo when a choice is confirmed.
	/// </summary>
	public ParticleSystem vfxFichado;
	/// <summary>
	/// Rate of the shield glint's sweep and fade; one pass lasts 1/speedBrillo seconds.
	/// </summary>
	public float speedBrillo;
//ANIMACIONES DEL BOTON 1 PASO
	bool presed;
	/*
	Al presionarle
		1. Se posiciona sobre los demás botones
		2. Sense y Brillo mas brillante
		3. Se amplía hasta verse completo
		4. Se gira 360 y aparece el fondo de brillo girando
		5. Botónes de ok y no se ponen visibles
		6. Escudo con brillos

	Acciones:
	NO vuelve todo para atrás
	OK te fichan, vfx y pasa (se llama la función según el boton) guarda datos y se cambia a pantalla de ventana
	*/
	public void DarleAlEscudo(string botonPais)
	{
		if (AudioManager.Instance.effectBoton != null)
		{
			AudioManager.Instance.PlaySoundEffect(AudioManager.Instance.effectBoton);
		}

		// presed also keeps GiroBrillo looping. BotonNo and a confirmed choice clear it.
		if (!presed)	// Para que no se pueda presionar varias veces el botón...
		{
			// Fichadooo later reads this name to decide which signing method runs.
			tempTeam = botonPais;
			// The glow is taken from child 0 of the chosen button, so every button needs an Image
			// at that child index.
			brilloGiro = transform.FindChild("PanelFichajes").FindChild("PanelBotones").FindChild (botonPais).GetChild (0).GetComponent<Image> ();
			// Position, scale and rotation run in parallel, each at its own speed. The position
			// run also starts the darkening and the OK and NO slide-in, and it ends by starting
			// the glint.
			StartCoroutine (AnimPosBoton (botonPais));
			StartCoroutine (AnimScaleBoton (botonPais));
			StartCoroutine (AnimRotBoton (botonPais));
			presed = true;
		}

	}

	/// <summary>
	/// Glow of the selected button, set by DarleAlEscudo, faded in by AparicionBrillo and out by
	/// DesaparicionBrillo.
	/// </summary>
	private Image brilloGiro;
	IEnumerator AparicionBrillo()
	{
		float t = 0;

		AnimationCurve aparicionBrillo = AnimationCurve.Linear(0f,0f,1f,1f);	// Que sea mas que todo los demás

		// The glow is made fully transparent before it is activated so it never appears at full
		// alpha. It then starts rotating, and its alpha rises linearly from 0 to 1 over 1/movSpeed
		// seconds.
		Color white = Color.white;
		white.a = 0;	//No es visible...
		brilloGiro.color = white;
		brilloGiro.gameObject.SetActive(true);

		StartCoroutine (GiroBrillo ());

		while (t<1)
		{
			t += Time.deltaTime * movSpeed;
			white.a = aparicionBrillo.Evaluate (t);
			brilloGiro.color = white;

			yield return null;

		}
	}

	IEnumerator GiroBrillo()
	{
		// Turns the glow about Z at a fixed 0.1 of a turn per second, so each turn takes 10
		// seconds; a new turn starts only while presed is true, and the current turn still
		// finishes after BotonNo.
		float t = 0;

		AnimationCurve animGiro = AnimationCurve.Linear(0f,0f,1f,360f);

		while (t<1)
		{
			t += Time.deltaTime*0.1f;
			float giroZ = animGiro.Evaluate(t);
			brilloGiro.rectTransform.localEulerAngles = new Vector3(0,0,giroZ);

			yield return null;
		}
		if  (presed)
		{
		StartCoroutine (GiroBrillo ());
		}
	}
	IEnumerator AnimPosBoton(string boton)
	{
		// tempTrans is set here, so the glint and every Back coroutine act on this button.
		Transform botonTrans = transform.FindChild ("PanelFichajes").FindChild ("PanelBotones").FindChild (boton).transform;
		tempTrans = transform.FindChild ("PanelFichajes").FindChild ("PanelBotones").FindChild (boton).transform;

		// As the last sibling the button draws above its sibling rows while it is selected.
		transform.FindChild ("PanelFichajes").FindChild ("PanelBotones").FindChild (boton).SetAsLastSibling();

		StartCoroutine (OscurecerFondo ());
		AnimacionBotonesConfirmacion ();

		// Saving the start in fields lets BackPosBoton rebuild the same curves later.
		postempX = botonTrans.localPosition.x;

		// The two keys run from the start X to 0 by time 0.75, but the loop runs time up to 1, so
		// the last quarter of the run holds the button at the end point.
		Keyframe[] kfx = new Keyframe[2];
		kfx [0].time = 0;
		kfx [0].value = postempX;
		kfx [1].time = 0.75f;
		kfx [1].value = 0;

		AnimationCurve animposX = new AnimationCurve (kfx);

		postempY = botonTrans.localPosition.y;

		Keyframe[] kfy = new Keyframe[2];
		kfy [0].value = postempY;
		kfy [0].time = 0;
		kfy [1].time = 0.75f;
		// Y ends at 120: a button starting at (-300, -50) moves to (0, 120), with Z held at -205.
		kfy [1].value = 120;

		AnimationCurve animposY = new AnimationCurve (kfy);




		float currentTime = 0;

		float curveAmountX = animposX.Evaluate (currentTime);
		float curveAmountY = animposY.Evaluate (currentTime);
		botonTrans.localPosition = new Vector3 (curveAmountX, curveAmountY, -205f);

		while (currentTime < 1)
		{
			// Time advances by movSpeed per second, so the full run takes 1/movSpeed seconds.
			currentTime += Time.deltaTime * movSpeed;

			curveAmountX = animposX.Evaluate (currentTime);
			curveAmountY = animposY.Evaluate (currentTime);
			botonTrans.localPosition = new Vector3 (curveAmountX, curveAmountY,-205f);

			yield return null;
		}

		// The shield glint starts only after the button has arrived.
		BrilloEscudoEquipo ();

		yield return null;

	}

	IEnumerator AnimScaleBoton(string boton)
	{
		// Samples escudoEscala over time 0 to 1 at scaleSpeed per second and applies the value to
		// all three axes, so the button scales uniformly.
		float currentTime = 0f;


		//Animacion de Escala
		float curveAmount = escudoEscala.Evaluate(currentTime);

		Transform botonTrans = transform.FindChild ("PanelFichajes").FindChild ("PanelBotones").FindChild (boton).transform;

		botonTrans.localScale = new Vector3(curveAmount,curveAmount,curveAmount);

		while (currentTime < 1f)
		{
			currentTime += Time.deltaTime*scaleSpeed;

			//Animacion de Escala
			curveAmount = escudoEscala.Evaluate(currentTime);
			botonTrans.localScale = new Vector3(curveAmount,curveAmount,curveAmount);




			yield return null;
		}
		yield return null;
	}

	IEnumerator AnimRotBoton(string boton)
	{
		Transform botonTrans = transform.FindChild ("PanelFichajes").FindChild ("PanelBotones").FindChild (boton).transform;

		float currentTime = 0f;


		//Animacion de Rotacion
		float curveAmount = escudoRot.Evaluate(currentTime);
		// Only the Y angle is driven, flipping the button around its vertical axis.
		botonTrans.localEulerAngles= new Vector3(0,curveAmount,0);



		while (currentTime < 1f)
		{
			currentTime += Time.deltaTime*movSpeed;


			curveAmount = escudoRot.Evaluate(currentTime);

			botonTrans.localEulerAngles= new Vector3(0,curveAmount,0);


			yield return null;
		}

		// The rotating glow appears only after the flip has ended.
		StartCoroutine (AparicionBrillo ());
		yield return null;
	}

	/// <summary>
	/// Rate for the position, rotation, darkening, OK and NO slides and glow fade-in, each lasting
	/// 1/movSpeed seconds; the glow fade-out runs at five times this rate.
	/// </summary>
	public float movSpeed;
	/// <summary>
	/// Rate used only by the scale runs, forwards and backwards.
	/// </summary>
	public float scaleSpeed;
	public float rotSpeed;
	/// <summary>
	/// Overlay darkened behind the selected button; OscurecerFondo activates it and
	/// BackOscurecerFondo deactivates it at its end.
	/// </summary>
	public Image darkside;
	/// <summary>
	/// X positions for ok over time 0 to 1; no uses the same values negated.
	/// </summary>
	public AnimationCurve animOk;

	public GameObject ok;
	public GameObject no;

	//El brillo del escudo
	void BrilloEscudoEquipo()
	{
		// Starts the sweep and the fade of the shield glint together; both last 1/speedBrillo
		// seconds.
		StartCoroutine (MovBrilloEscudoEquipo());
		StartCoroutine (AnimBrilloEscudoEquipo ());

	}

	IEnumerator RellamarBrilloEscudoEquipo()
	{
		// Repeats the glint only while a selection is held. The int Random.Range(2, 4) returns 2
		// or 3, so the pause between glints is 2 or 3 seconds.
		if (presed) {
			int seconds = UnityEngine.Random.Range (2, 4);
			yield return new WaitForSeconds (seconds);
			StartCoroutine (MovBrilloEscudoEquipo ());
			StartCoroutine (AnimBrilloEscudoEquipo ());
		}
	}

	IEnumerator MovBrilloEscudoEquipo()
	{
		// Sweeps the Brillo image under the button's Mascara child from x -555 to 555 at y -93, so
		// every button needs that child path.
		Keyframe[] kfx = new Keyframe[2];
		kfx [0].time = 0;
		kfx [0].value = -555;
		kfx [1].time = 1;
		kfx [1].value = 555;

		AnimationCurve animposX = new AnimationCurve (kfx);

		float currentTime = 0;

		float curveAmountX = animposX.Evaluate (currentTime);

		tempTrans.FindChild("Mascara").FindChild ("Brillo").transform.localPosition = new Vector3 (curveAmountX, -93, 0);

		while (currentTime < 1)
		{
			currentTime += Time.deltaTime * speedBrillo;

			curveAmountX = animposX.Evaluate (currentTime);
			tempTrans.FindChild("Mascara").FindChild ("Brillo").transform.localPosition = new Vector3 (curveAmountX,-93, 0);


			yield return null;
		}

	}

	IEnumerator AnimBrilloEscudoEquipo()
	{
		// Alpha holds at 0.75 for the first three quarters of the sweep, then falls to 0 by its
		// end.
		Keyframe[] kfb= new Keyframe[3];
		kfb [0].time = 0;
		kfb [0].value = 0.75f;
		kfb [1].time = 0.75f;
		kfb [1].value = 0.75f;
		kfb [2].time = 1;
		kfb [2].value = 0;

		AnimationCurve animBrillito = new AnimationCurve (kfb);

		float currentTime = 0;



		float curveAmount = animBrillito.Evaluate(currentTime);
		Color white = tempTrans.FindChild("Mascara").FindChild ("Brillo").GetComponent<Image> ().color;
		white.a = curveAmount;
		tempTrans.FindChild("Mascara").FindChild ("Brillo").GetComponent<Image> ().color = white;




		while (currentTime < 1f)
		{
			currentTime += Time.deltaTime*speedBrillo;

			curveAmount = animBrillito.Evaluate(currentTime);
			white = tempTrans.FindChild("Mascara").FindChild ("Brillo").GetComponent<Image> ().color;
			white.a = curveAmount;
			tempTrans.FindChild("Mascara").FindChild ("Brillo").GetComponent<Image> ().color = white;

			yield return null;
		}
		// Queues the next glint once this one ends; RellamarBrilloEscudoEquipo decides whether it
		// runs.
		StartCoroutine (RellamarBrilloEscudoEquipo ());
	}


	public void BotonOK()
	{
		if (AudioManager.Instance.effectBoton != null)
		{
			AudioManager.Instance.PlaySoundEffect(AudioManager.Instance.effectFichaje);
		}

		// The chosen button stays where it is; only OK and NO slide back out, and Fichadooo closes
		// the panel after the effect.
		StartCoroutine (Fichadooo ());
		StartCoroutine (BackApareceBotonNO ());
		StartCoroutine (BackApareceBotonOK ());
	}

	IEnumerator Fichadooo()
	{
		vfxFichado.Play ();
		// The 1.5 second wait lets the particle effect play before the chosen method closes the
		// panel.
		yield return new WaitForSeconds (1.5f);
		// The panel closes on the choice, so the next season's offers can be picked again.
		presed = false;
		// tempTeam holds the object name passed to DarleAlEscudo, so these labels must match the
		// button names under PanelBotones; a name that matches none runs nothing. The mapping is
		// BotonFichaje1 Alemania, 2 Francia, 3 Inglaterra, 4 Italia, 5 España.
		switch(tempTeam)
		{
		case "ButtonAlemania":
			BotonFichaje1 ();
			break;
		case "ButtonInglaterra":
			BotonFichaje3 ();
			break;
		case "ButtonFrancia":
			BotonFichaje2 ();
			break;
		case "ButtonEspana":
			BotonFichaje5 ();
			break;
		case "ButtonItalia":
			BotonFichaje4 ();
			break;
		case "ButtonContinuar":
			BotonContinuar ();
			break;
		}
	}

	//LA VUELTA ATRÁS
	public void BotonNo()
	{
		if (AudioManager.Instance.effectBoton != null)
		{
			AudioManager.Instance.PlaySoundEffect(AudioManager.Instance.effectBoton);
		}

		// Runs every forward animation backwards at once. They all act on tempTrans and brilloGiro
		// from the current selection, so BotonNo needs DarleAlEscudo to have run first.
		StartCoroutine (BackPosBoton());
		StartCoroutine (BackRotBoton ());
		StartCoroutine (BackScaleBoton ());
		StartCoroutine (BackApareceBotonNO ());
		StartCoroutine (BackApareceBotonOK ());
		StartCoroutine (BackOscurecerFondo ());
		StartCoroutine (DesaparicionBrillo ());
		// Clearing presed also stops further glints from being queued, and lets a new button be
		// picked straight away even while the reverse animations are still running.
		presed = false;

	}
	IEnumerator DesaparicionBrillo()
	{
		float t = 0;

		// Fades the glow from full alpha to 0 at five times movSpeed, a fifth of the time the
		// other return animations take, then deactivates it.
		AnimationCurve desaparicionBrillo = AnimationCurve.Linear(0f,1f,1f,0f);

		Color white = Color.white;
		white.a = 1;
		brilloGiro.color = white;


		while (t<1)
		{
			t += Time.deltaTime * movSpeed*5;
			white.a = desaparicionBrillo.Evaluate (t);
			brilloGiro.color = white;

			yield return null;

		}
		brilloGiro.gameObject.SetActive(false);
	}
	IEnumerator BackPosBoton()
	{


		// Rebuilds the exact curves of AnimPosBoton from postempX and postempY and runs time from
		// 1 down to 0, so the button retraces its path back to where it started.
		Keyframe[] kfx = new Keyframe[2];
		kfx [0].time = 0;
		kfx [0].value = postempX;
		kfx [1].time = 0.75f;
		kfx [1].value = 0;

		AnimationCurve animposX = new AnimationCurve (kfx);

		Keyframe[] kfy = new Keyframe[2];
		kfy [0].value = postempY;
		kfy [0].time = 0;
		kfy [1].time = 0.75f;
		kfy [1].value = 120;

		AnimationCurve animposY = new AnimationCurve (kfy);




		float currentTime = 1;

		float curveAmountX = animposX.Evaluate (currentTime);
		float curveAmountY = animposY.Evaluate (currentTime);

		// Z is held at -1000 during the return and set back to 0 at the end.
		tempTrans.localPosition = new Vector3 (curveAmountX, curveAmountY, -1000);
		while (currentTime > 0)
		{
			currentTime -= Time.deltaTime * movSpeed;

			curveAmountX = animposX.Evaluate (currentTime);
			curveAmountY = animposY.Evaluate (currentTime);
			tempTrans.localPosition = new Vector3 (curveAmountX, curveAmountY,-1000);

			yield return null;
		}



		// The loop stops once time reaches 0 or below, where the curves give their start values,
		// so the last sampled X and Y are the original position.
		tempTrans.localPosition = new Vector3 (curveAmountX, curveAmountY, 0);
		tempTrans.SetAsFirstSibling();	// Lo pongo debajo del todo, detrás del cartel de fondo
		yield return null;
	}

	IEnumerator BackScaleBoton()
	{
		// Plays escudoEscala from time 1 down to 0 at scaleSpeed, ending at the curve's start
		// scale.
		float currentTime = 1f;


		//Animacion de Escala
		float curveAmount = escudoEscala.Evaluate(currentTime);



		tempTrans.localScale = new Vector3(curveAmount,curveAmount,curveAmount);

		while (currentTime > 0f)
		{
			currentTime -= Time.deltaTime*scaleSpeed;

			//Animacion de Escala
			curveAmount = escudoEscala.Evaluate(currentTime);
			tempTrans.localScale = new Vector3(curveAmount,curveAmount,curveAmount);




			yield return null;
		}
		yield return null;
	}

	IEnumerator BackRotBoton()
	{



		// Plays escudoRot from time 1 down to 0 at movSpeed, undoing the flip.
		float currentTime = 1f;


		//Animacion de Rotacion
		float curveAmount = escudoRot.Evaluate(currentTime);
		tempTrans.localEulerAngles= new Vector3(0,curveAmount,0);



		while (currentTime > 0f)
		{
			currentTime -= Time.deltaTime*movSpeed;


			curveAmount = escudoRot.Evaluate(currentTime);

			tempTrans.localEulerAngles= new Vector3(0,curveAmount,0);


			yield return null;
		}
		yield return null;
	}

	IEnumerator BackOscurecerFondo()
	{


		// Runs the darkening backwards, then deactivates the overlay that OscurecerFondo
		// activated.
		float currentTime = 1f;


		float curveAmount = oscurecer.Evaluate(currentTime);
		Color black = darkside.color;
		black.a = curveAmount;
		darkside.color = black;

		while (currentTime > 0f)
		{
			currentTime -= Time.deltaTime*movSpeed;

			curveAmount = oscurecer.Evaluate(currentTime);
			black = darkside.color;
			black.a = curveAmount;
			darkside.color = black;

			yield return null;
		}
		darkside.gameObject.SetActive(false);
		yield return null;
	}

	IEnumerator BackApareceBotonOK()
	{
		// Slides ok back along animOk from time 1 to 0; both BotonOK and BotonNo start this run.
		float currentTime = 1f;




		float curveAmount = animOk.Evaluate(currentTime);
		ok.transform.localPosition = new Vector3(curveAmount,-710f,0f);

		while (currentTime > 0f)
		{
			currentTime -= Time.deltaTime*movSpeed;

			curveAmount = animOk.Evaluate(currentTime);
			ok.transform.localPosition = new Vector3(curveAmount,-710f,0f);

			yield return null;
		}

		yield return null;
	}

	IEnumerator BackApareceBotonNO()
	{
		// Mirror of the OK return, with X negated as in ApareceBotonNO.
		float currentTime = 1f;




		float curveAmount = animOk.Evaluate(currentTime);
		no.transform.localPosition = new Vector3(curveAmount*-1,-710f,0f);

		while (currentTime > 0f)
		{
			currentTime -= Time.deltaTime*movSpeed;


			curveAmount = animOk.Evaluate(currentTime);
			no.transform.localPosition = new Vector3(curveAmount*-1,-710f,0f);

			yield return null;
		}

		yield return null;
	}
}
