/*
 * Runs one football match scene. It dresses the field, the kits and the user's player from saved
 * data, then ticks a match clock with SimulateMatch, which calls EjecutarJugada once per minute to
 * roll simulated goals and cards or to hand the user an interactive play through JuegaJugador.
 * Play outcomes come back through the public callbacks (Fallar, Pase, PaseAsis, Gol, Asistencia
 * and the Llamar methods), which log a Jugadas record and restart the clock. Most transitions call
 * StopAllCoroutines before starting the next coroutine, so only one clock chain runs. After the
 * last minute, CelebracionFinal leads to FinalPartido's ratings and ResetPartido's payout.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
/// <summary>
/// Awake and Start only prepare the scene; the clock does not move until EmpezarPartido starts
/// SimulateMatch, and until then Update just keeps the in-game scoreboard and stamina bar in sync
/// with the fields.
/// </summary>
public class MatchSimulation : MonoBehaviour {
	public GameObject button;
	/// <summary>
	/// Team strengths read from league data in Start (both 85 in debug); CalcularPosesion turns
	/// them into the possession percentages each minute.
	/// </summary>
	private int team1Value;
	private int team2Value;
	/// <summary>
	/// Compared in EjecutarJugada against a roll of 1 to 99, so a value of 100 or more always
	/// passes that check and 0 never does.
	/// </summary>
	public float liderazgo;
	public GameObject panelPartido;
	public GameObject passCelebrationButton;
	public GameObject campo1a;
	public GameObject campo2a;
	public GameObject campo3a;
	/// <summary>
	/// True from EmpezarPartido until CelebracionFinal; Goal only credits a goal or assist while it
	/// is still true, so a celebration timer that outlives the final whistle changes no stats.
	/// </summary>
	public bool jugando = false;
	/// <summary>
	/// Cleared to false whenever a play ends through Fallar, Pase, Gol or Asistencia.
	/// </summary>
	public bool chutado;
	/// <summary>
	/// Set by PaseAsis; while true, Goal shows the assist message and calls Asistencia instead of
	/// Gol, and Fallar stores the failed play with a different flag. Reset after each of these
	/// uses.
	/// </summary>
	public bool asistencia;
	public Transform posCabeza;
	public Transform posCuerpo;
	public Transform posPelo;
	private GameObject pelo;
	private GameObject cabeza;
	public GameObject cuerpo;
	private Animator jugadorAnim;
	public GameObject lluvia;
	public JugadorMover jugadorMover;
	public Image localSprite;
	public Image visitorSprite;
	public Image localSpriteMarcador;
	public Image visitorSpriteMarcador;
	public Image banderaLocal;
	public Image banderaVisit;
	public Sprite[] iconosBanderas;
	/// <summary>
	/// Set true only when a captain's play rolls a corner in JuegaJugador, and reset to false at
	/// the start of each captain play.
	/// </summary>
	public bool corner;
	public float celebracionFinalSpeedX;
	public float celebracionFinalSpeedZ;
	public AnimationCurve movJugadorYCelebracion;
	public Image fadeBlack;
	public AudioClip musicaPostPartido;
	//MARCADORES Y ACTUALIZACIÓN
	public Text team1Name;
	public Text team2Name;
	public Text time;
	public Text resultado;
	public Text team1Info;
	public Text team2Info;
	public Text speedShow;
	public Text nombreTeam1;
	public Text nombreTeam2;
	public Image team1Icon;
	public Image team2Icon;
	public Text mensajeFin;
	public Text resultadoFinLocal;
	public Text resultadoFinVisit;
	#region VALORACIONES Y SUELDOS
	public Text valEntrenador;
	public Text valEntrenaInt;
	public Text afinidadGanadaEntrenador;
	public Text valAficionados;
	public Text valAficionInt;
	public Text afinidadGanadaAficion;
	public Text intTotalParticipaciones;
	public Text intPasesBuenos;
	public Text intAsistencias;
	public Text intGoles;
	public Text sueldo;
	int sueldoACobrar;
	public GameObject globoPases;
	public AnimationCurve animGlobos;
	public AnimationCurve animCuadrosVal;
	public float speedAnimGlobos;
	public float tiempoEsperaAnimaciones;
	public GameObject globoGoles;
	public GameObject globoAsistencias;
	public GameObject globoParticipaciones;
	public GameObject botonParaFin;
	public GameObject PanelValEntrenador;
	public GameObject PanelValAficion;
	#endregion
	public Text mensaje;
	public Text marcadorInGameLocal;
	public Text marcadorInGameVisit;
	public GameObject panelFin;
	//animaciones mensajes
	public AnimationCurve animacionTexto;
	public AnimationCurve animacionTextoRot;	
	public float animationSpeed;
	//BotonX2
	public GameObject BotonX2;	
	public float animacionX2Speed;
	public float rotBrillo;
	public float movBilletes;
	//Barra Resistencia
	public RectTransform barraResistencia;
	public RectTransform barra;
	public RectTransform balon;
	public GameObject flechasPosesion;
	public Text equipoPosesion;
	public Text textPosesion;
	/// <summary>
	/// One record per finished interactive play, appended by Fallar, Pase, Gol and Asistencia;
	/// ColocarIconosCampo turns them into markers on the results pitch.
	/// </summary>
	public List<Jugadas> jugadas;
	/// <summary>
	/// Position saved into each Jugadas record; ColocarIconosCampo maps its x and z onto the
	/// results map.
	/// </summary>
	public Vector3 posInicioJugada;
	/// <summary>
	/// ColocarIconosCampo takes these images in order, one per record of the matching kind, so each
	/// array needs at least as many images as plays of that kind in one match.
	/// </summary>
	public Image[] failImg;
	public Image[] assistImg;
	public Image[] passImg;
	public Image[] golImg;
	//Declaracion de variables marcador
	public int team1Gol;
	/// <summary>
	/// Possession share recomputed by CalcularPosesion at the start of each minute and then swung
	/// at random by up to 10 points; the comparison of team1Por and team2Por decides which side
	/// gets the simulated events.
	/// </summary>
	float team1Por;
	public int team2Gol;
	float team2Por;
	/// <summary>
	/// Match minute, incremented once per SimulateMatch tick and stamped on every logged match
	/// action.
	/// </summary>
	int tiempo;
	//Velocidad del partido
	public  float matchSpeed;
	/// <summary>
	/// Exclusive upper bound of the roll that turns a leadership pass into a play: only a roll of 1
	/// counts, so the chance is 1/(opcionesDeJugar-1), e.g. 4 gives one in three.
	/// </summary>
	public int opcionesDeJugar;
	/// <summary>
	/// Exclusive upper bound of the event roll. Rolls 1, 2 and 3 are goal, chance and card events;
	/// every other value is a quiet minute, so with 10 each event has a one-in-nine chance.
	/// </summary>
	public int cantidadDeEventos;
	/// <summary>
	/// Plays started by JuegaJugador; the divisor of the success percentage in FinalPartido.
	/// </summary>
	int numParticipaciones;
	/// <summary>
	/// Successful plays: each pass, each pass that set up a chance (PaseAsis) and each goal.
	/// Asistencia does not add one because PaseAsis already counted that play.
	/// </summary>
	int aciertos;
	int pasesJugador = 0;
	int golesJugador = 0;
	int asistenciasJugador = 0;
	/// <summary>
	/// Minutes in a row without a user play; once it passes 20, EjecutarJugada forces one and
	/// resets it.
	/// </summary>
	int minSinJugar;
	/// <summary>
	/// Stamina counted in plays: JuegaJugador takes one per play, and at zero or below the user is
	/// substituted instead of playing.
	/// </summary>
	float resistencia;
	/// <summary>
	/// Full-stamina value used only to scale the stamina bar in Update.
	/// </summary>
	float resistenciaMax;
	Texture  localTexture;
	Texture  visitorTexture;
	//para saber si eres el local
	public bool jugadorLocal;
	/// <summary>
	/// While true EjecutarJugada gives the user no plays; it can become false from minute 66 on and
	/// turns true again when stamina runs out.
	/// </summary>
	bool suplente;
	/// <summary>
	/// Captains draw from a wider set of play setups in JuegaJugador, including corners, free kicks
	/// and penalties.
	/// </summary>
	bool capitan;
	/// <summary>
	/// Along with goal, tells Fallar that the play already ended in success, so a late fail timer
	/// only clears these flags.
	/// </summary>
	bool pase;
	public bool goal;
	Pelota disparo;
	public ColocarJugadoresCampo jugadores;
	GoalKeeper portero;
	GoalKeeperHorizontalFly vueloPortero;
	GoalKeeperLevel levelPortero;
	BallTarget ballTarget;
	public Tutorial tuto;
	public bool debug;
	[SerializeField] GameObject jugadorDebug; 
	[SerializeField] GameObject jugadorBueno;
	[SerializeField] Transform huesoPelo;
	public UIShotIndicator uiShot;
	/// <summary>
	/// True while an interactive play is under way; set by JuegaJugador and cleared when any play
	/// outcome is handled.
	/// </summary>
	public bool jugadaActiva;
	/// <summary>
	/// Both cloth and crowd flags are overwritten from GameManager.Instance.Vfx in Awake, and
	/// cleared again in Start when it is off.
	/// </summary>
	public bool animateCloth = true;
	public bool animateCrowd = false;
	[SerializeField] ParticleSystem flashes;
	ParticleSystem goalVfx;
	/// <summary>
	/// Division 1 to 3 of the user's team; picks the crowd and goal sounds.
	/// </summary>
	int division;
	/// <summary>
	/// Only assigned when animateCloth is true, which is why every caller checks animateCloth
	/// before calling ActivateCloth or DeactivateCloth.
	/// </summary>
	Cloth net;
    //Acciones
    public AccionesPartido matchActions;
    public GameObject panelFlechasStart;
    public Image flecha1;
    public Image flecha2;
    public AnimationCurve animMov;
    public AnimationCurve animColor;
    public AnimationCurve animScale;
    public float speedMov;
    public float diferenciaFlechas;

	/// <summary>
	/// Chooses the player mover, the weather, the goal net and the pitch before any Start runs.
	/// Team indices in ligaJugador are 1-based, hence the -1 wherever a team number is used as an
	/// index.
	/// </summary>
	void Awake(){		
		if (debug) {
			jugadorMover =  GameObject.Find ("PlayerDebug").GetComponent<JugadorMover> ();		
		} else {
			jugadorMover =  GameObject.Find ("PlayerNoDebug").GetComponent<JugadorMover> ();		
		}
		//clima
		if(GameManager.Instance.GamePersistentData.Jornada > 5 && GameManager.Instance.GamePersistentData.Jornada < 25 && GameManager.Instance.Vfx){
			// Rain only on matchdays 6 to 24 with effects on; r is drawn from 0.01 to 1, so the
			// chance is about a quarter.
			float r = Random.Range(0.01f,1);
			if(r < 0.25) lluvia.SetActive(true);
		}
		animateCloth = animateCrowd = GameManager.Instance.Vfx;
		if (animateCloth)
        {
            // Child 0 of the goal prefab is the cloth net and child 1 the plain one; exactly one
            // is switched on.
            GameObject.Find("PorteriaRedPrefab").transform.GetChild(0).gameObject.SetActive(true);
            net = GameObject.Find("Clothporteria").GetComponent<Cloth>();
			// The cloth starts switched off so the net stays still until ActivateCloth is called.
			DeactivateCloth();
        } else {
            GameObject.Find("PorteriaRedPrefab").transform.GetChild(1).gameObject.SetActive(true);
        }
		if (!debug) {
			// Only divisions 1, 2 and 3 choose a pitch; any other value leaves the three pitch
			// objects as they were in the scene.
			switch(GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team-1].Division){
				case 1:
					campo1a.SetActive(true);
					campo2a.SetActive(false);
					campo3a.SetActive(false);
					break;
				case 2:
					campo1a.SetActive(false);
					campo2a.SetActive(true);
					campo3a.SetActive(false);
					break;
				case 3:
					campo1a.SetActive(false);
					campo2a.SetActive(false);
					campo3a.SetActive(true);
					break;
			}
		} else {
			campo1a.SetActive(true);
			campo2a.SetActive(false);
			campo3a.SetActive(false);
		}
		if(animateCrowd){
			// The crowd particle system is looked up only when crowd effects are on, so goalVfx
			// stays null otherwise and every use of it is guarded.
			goalVfx = GameObject.Find("VFX").GetComponent<ParticleSystem>();
		}
	}

	/// <summary>
	/// Sets the speed, caches the goalkeeper, target and ball components, zeroes the counters,
	/// dresses the players and logs the user's starting role. It must run before EmpezarPartido,
	/// which relies on these cached references.
	/// </summary>
	void Start(){
		if (!GameManager.Instance.Vfx) {
			// flashes is set in the inspector, so it is cleared here as well; the null checks in
			// JuegaJugador and LlamarGoal then skip it.
			goalVfx = null;
			flashes = null;
			animateCloth = false;
			animateCrowd = false;
		}
		// Stamina of 9 plays until EmpezarPartido replaces it with the saved stat.
		resistencia = 9;
		resistenciaMax = resistencia;
		// The saved speed setting 1, 2 or 3 maps to 0.3, 0.2 or 0.1 seconds per minute; any other
		// value keeps the inspector value of matchSpeed, which Velocidad would then not recognise.
		switch(GameManager.Instance.MatchSpeed){
			case 1: speedShow.text = "X1"; matchSpeed = 0.3f;  con.sim.animationSpeed = 1; break;
			case 2: speedShow.text = "X2"; matchSpeed = 0.2f;  con.sim.animationSpeed = 2; break;
			case 3: speedShow.text = "X3"; matchSpeed = 0.1f;  con.sim.animationSpeed = 3; break;
		}

		AudioManager.Instance.StopMusic ();

		levelPortero = GameObject.Find("Porteraso").GetComponent<GoalKeeperLevel>();
		portero = GameObject.Find("Porteraso").GetComponent<GoalKeeper>();
		vueloPortero = GameObject.Find ("Porteraso").GetComponent<GoalKeeperHorizontalFly> ();
		ballTarget = GameObject.Find ("Ball_intersection").GetComponent<BallTarget> ();
		disparo = GameObject.Find("BallGuapa").GetComponent<Pelota>();
		tiempo = 0;
		team1Gol = 0;
		team2Gol = 0;
		numParticipaciones = 0;
		aciertos = 0;
		golesJugador = 0;
		pasesJugador = 0;
		asistenciasJugador = 0;
		minSinJugar = 0;
        // The start arrows loop forever; they stop only at the first StopAllCoroutines, which the
        // first user play or the final whistle triggers.
        StartCoroutine(animacionFlechasStart());
		if (debug) {
			division = 1;
			con.sfx.PlayBackgroundCrowd(division);
		}
		else{
		 	//Control de audios por campo
			if(GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team-1].Division == 1){
				division = 1;
				con.sfx.PlayBackgroundCrowd(1);
			}
			if(GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team-1].Division == 2){
				division = 2;
				con.sfx.PlayBackgroundCrowd(2);
			}
			if(GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team-1].Division == 3){
				division = 3;
				con.sfx.PlayBackgroundCrowd(3);
			}
		}

		if (debug) {
			jugadorAnim = jugadorDebug.GetComponentInChildren<Animator> ();
		} else {
			jugadorAnim = jugadorBueno.GetComponentInChildren<Animator> ();
		}
		if (!debug) {
			// Hair is spawned at the body anchor and then parented to the head bone so it follows
			// the animation; its renderer is tinted with the saved colour.
			pelo = Instantiate(GameManager.Instance.LoadPelo(GameManager.Instance.GamePersistentData.PeloIndex),posCuerpo.position,posCuerpo.rotation,posCuerpo);
			pelo.transform.parent = huesoPelo;
			pelo.GetComponentInChildren<Renderer>().material.color = GameManager.Instance.GamePersistentData.Color;
			//Skin Jugador
			cuerpo.transform.FindChild("futbolista").GetComponent<Renderer> ().materials[0].mainTexture = Resources.Load<Texture> ("Pieles/" + GameManager.Instance.GamePersistentData.Textura);
			// The same saved skin texture goes on the body mesh and on the head mesh found through
			// the rig's bone path, so renaming any bone in that path breaks this lookup.
			cuerpo.transform.FindChild("mixamorig:Hips").FindChild("mixamorig:Spine").FindChild("mixamorig:Spine1").FindChild("mixamorig:Spine2").FindChild("mixamorig:Neck").FindChild("mixamorig:Head").FindChild("cabeza").GetComponent<Renderer> ().material.mainTexture = Resources.Load<Texture> ("Pieles/" + GameManager.Instance.GamePersistentData.Textura); 
			//Bota cool
			cuerpo.transform.FindChild("futbolista").GetComponent<Renderer> ().materials[2].mainTexture = Resources.Load<Texture> ("Botas/" + GameManager.Instance.GamePersistentData.Botas); 
			//Set de stats
			liderazgo = GameManager.Instance.GamePersistentData.Liderazgo;
			suplente = GameManager.Instance.GamePersistentData.Suplente;
			capitan = GameManager.Instance.GamePersistentData.Capitan;
			//nombres
			team1Name.text = GameManager.Instance.ligaJugador[GameManager.Instance.localTemp-1].Name.ToUpper();
			team2Name.text = GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp-1].Name.ToUpper();
			//Extraer valor de cada equipo
			team1Value = GameManager.Instance.ligaJugador[GameManager.Instance.localTemp-1].TeamValue;
			team2Value = GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp-1].TeamValue;
			//Equipaciones
			if(GameManager.Instance.ligaJugador[GameManager.Instance.localTemp-1].EquipLocal == GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp-1].EquipLocal){
				for(int i=0; i < GameManager.Instance.equipaciones.Length; i++){
					if(GameManager.Instance.equipaciones[i].name == GameManager.Instance.ligaJugador[GameManager.Instance.localTemp-1].EquipLocal){
						localTexture = GameManager.Instance.equipaciones[i].equipacion;
						localSpriteMarcador.sprite = GameManager.Instance.equipaciones[i].iconoEquipacion;
					}
					if(GameManager.Instance.equipaciones[i].name == GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp-1].EquipVisitante){
						visitorTexture = GameManager.Instance.equipaciones[i].equipacion;
						visitorSpriteMarcador.sprite = GameManager.Instance.equipaciones[i].iconoEquipacion;
					}
				}
			}else{
				for(int i=0; i < GameManager.Instance.equipaciones.Length; i++){
					if(GameManager.Instance.equipaciones[i].name == GameManager.Instance.ligaJugador[GameManager.Instance.localTemp-1].EquipLocal){
						localTexture = GameManager.Instance.equipaciones[i].equipacion;
						localSpriteMarcador.sprite = GameManager.Instance.equipaciones[i].iconoEquipacion;
					}
					if(GameManager.Instance.equipaciones[i].name == GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp-1].EquipLocal){
						visitorTexture = GameManager.Instance.equipaciones[i].equipacion;
						visitorSpriteMarcador.sprite = GameManager.Instance.equipaciones[i].iconoEquipacion;
					}
				}
			}
			//ñapa para j1 dorsales de una cifra
		    if (GameManager.Instance.GamePersistentData.DorsalIzquierda <= 9)
		    {				
				// Shirt numbers use two detail slots on material 1. When DorsalIzquierda is 9 or
				// less, both slots take the saved digits at 0.7 scale with offsets from
				// DorsalDerecho and DorsalIzquierdo; otherwise the else branch draws DorsalDerecha
				// at 0.6 and the fixed texture "DORSALES/1" at full scale.
				cuerpo.transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTexture ("_Detail", Resources.Load<Texture> ("DORSALES/"+ GameManager.Instance.GamePersistentData.DorsalDerecha)); 
				cuerpo.transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureOffset ("_Detail",GameManager.Instance.DorsalDerecho(GameManager.Instance.GamePersistentData.DorsalDerecha) ); 
				cuerpo.transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureScale ("_Detail", new Vector2 (0.7f,0.7f)); 
				cuerpo.transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTexture ("_Detail2", Resources.Load<Texture> ("DORSALES/"+ GameManager.Instance.GamePersistentData.DorsalIzquierda)); 
				cuerpo.transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureOffset ("_Detail2",GameManager.Instance.DorsalIzquierdo(GameManager.Instance.GamePersistentData.DorsalIzquierda) ); 
				cuerpo.transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureScale ("_Detail2", new Vector2 (0.7f,0.7f)); 		    	
		    }else{
		    	// >=10
		    	cuerpo.transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTexture ("_Detail", Resources.Load<Texture> ("DORSALES/"+ GameManager.Instance.GamePersistentData.DorsalDerecha)); 
				cuerpo.transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureOffset ("_Detail",GameManager.Instance.DorsalSoloDer(GameManager.Instance.GamePersistentData.DorsalDerecha) ); 		    	
				cuerpo.transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureScale ("_Detail", new Vector2 (0.6f,0.6f)); 
				cuerpo.transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTexture ("_Detail2", Resources.Load<Texture> ("DORSALES/1")); 
				cuerpo.transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureScale ("_Detail2", new Vector2 (1f,1f)); 
				cuerpo.transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureOffset ("_Detail2",GameManager.Instance.DorsalSoloIzq() ); 
		    }
		} else {
			// Debug builds place the test player at the body anchor and give both teams 85, so
			// possession starts even.
			jugadorDebug.transform.position = posCuerpo.position;
			jugadorDebug.transform.rotation = posCuerpo.rotation;
			GameObject jugador = jugadorDebug.transform.FindChild("posicionCuerpo").FindChild("futbolista_rigged_new").gameObject;
			team1Value = 85;
			team2Value = 85;
			// Random.Range with ints excludes the top value, so dor2 is 0 or 1 and each of the two
			// fixed number layouts has an even chance.
			int dor2 = Random.Range(0,2);
			if(dor2 <= 0){
				jugador.transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTexture ("_Detail", Resources.Load<Texture> ("DORSALES/0")); 
				jugador.transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureOffset ("_Detail",GameManager.Instance.DorsalDerecho(0) ); 
				jugador.transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureScale ("_Detail", new Vector2 (0.7f,0.7f)); 
				jugador.transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTexture ("_Detail2", Resources.Load<Texture> ("DORSALES/1")); 
				jugador.transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureOffset ("_Detail2",GameManager.Instance.DorsalIzquierdo(1) ); 
				jugador.transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureScale ("_Detail2", new Vector2 (0.7f,0.7f)); 
			} else {
				jugador.transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTexture ("_Detail", Resources.Load<Texture> ("DORSALES/9")); 
				jugador.transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureOffset ("_Detail",GameManager.Instance.DorsalSoloDer(9) ); 		    	
				jugador.transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureScale ("_Detail", new Vector2 (0.6f,0.6f));     	
				jugador.transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTexture ("_Detail2", Resources.Load<Texture> ("DORSALES/1")); 
				jugador.transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureScale ("_Detail2", new Vector2 (1f,1f)); 
				jugador.transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureOffset ("_Detail2",GameManager.Instance.DorsalSoloIzq() ); 
			}
		}
		//Caso local
		if (GameManager.Instance.GamePersistentData.Team == GameManager.Instance.localTemp) {
			//local
			jugadorLocal = true;
			// At home the user and teammates wear localTexture while the defenders and the wall
			// wear visitorTexture; the else branch below swaps the two.
			if (!debug) {
				cuerpo.transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTexture ("_MainTex",localTexture); 
				for (int i = 0; i < jugadores.companeros.Length; i++) {
					jugadores.companeros [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild("futbolista").GetComponent<Renderer> ().materials[1].SetTexture ("_MainTex",localTexture); 
				}
				for (int i = 0; i < jugadores.defensas.Length; i++) {
					jugadores.defensas [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild("futbolista").GetComponent<Renderer> ().materials[1].SetTexture ("_MainTex",visitorTexture); 
				}
				for (int i = 0; i < jugadores.barreraMesh.Length; i++) {
					jugadores.barreraMesh[i].GetComponent<Renderer> ().materials[1].SetTexture ("_MainTex",visitorTexture); 
				}
				//Portero random
				int rndPort = Random.Range(0,4);
				Renderer porteroMatMesh = GameObject.Find("portero_mesh").GetComponent<Renderer>();	
				switch (rndPort) {
				case 0:
					porteroMatMesh.material.mainTexture = Resources.Load<Texture>("TexturasPortero/portero_azuloscuro1");
					break;
				case 1:
					porteroMatMesh.material.mainTexture = Resources.Load<Texture>("TexturasPortero/portero_gris1");
					break;
				case 2:
					porteroMatMesh.material.mainTexture = Resources.Load<Texture>("TexturasPortero/portero_rojoynegro1");
					break;
				case 3:
					porteroMatMesh.material.mainTexture = Resources.Load<Texture>("TexturasPortero/portero_rosa1");
					break;
				default:break;
				}
			}
		} 
		//Caso visitante
		else {
			jugadorLocal = false;
			if (!debug) {
				// Away case: the user and teammates get the visitor kit and opponents the home
				// kit.
				cuerpo.transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTexture ("_MainTex",visitorTexture); 
				
				for (int i = 0; i < jugadores.companeros.Length; i++) {
					jugadores.companeros [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTexture ("_MainTex", visitorTexture);
				}

				for (int i = 0; i < jugadores.defensas.Length; i++) {
					jugadores.defensas [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTexture ("_MainTex", localTexture);
				}
		    
				for (int i = 0; i < jugadores.barreraMesh.Length; i++) {
					jugadores.barreraMesh[i].GetComponent<Renderer> ().materials[1].SetTexture ("_MainTex",localTexture); 
				}
			}
		}
		//A continuación se aplica la lógica de los dorsales
		if (!debug) {
			// Teammates 0 to 2 each get a fixed number layout, switched to another one when the
			// user's saved DorsalDerecha and DorsalIzquierda equal the pair tested for that
			// teammate. Teammates past index 2 keep what their material already has.
			for (int i = 0; i < jugadores.companeros.Length; i++) {
				if (i == 0) {
				if(GameManager.Instance.GamePersistentData.DorsalDerecha == 0 && GameManager.Instance.GamePersistentData.DorsalIzquierda == 1){
					jugadores.companeros [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponentInChildren<Renderer> ().materials[1].SetTexture ("_Detail", Resources.Load<Texture> ("DORSALES/7"));
					jugadores.companeros [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureOffset ("_Detail",GameManager.Instance.DorsalSoloDer(2) ); 
					jugadores.companeros [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureScale ("_Detail", new Vector2 (0.6f,0.6f)); 
					jugadores.companeros [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTexture ("_Detail2", Resources.Load<Texture> ("DORSALES/1")); 
					jugadores.companeros [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureOffset ("_Detail2",GameManager.Instance.DorsalSoloIzq() ); 
					jugadores.companeros [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureScale ("_Detail2", new Vector2 (1f,1f)); 
				} else {
					//0
					jugadores.companeros [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild("futbolista").GetComponentInChildren<Renderer> ().materials[1].SetTexture ("_Detail", Resources.Load<Texture> ("DORSALES/0")); 
				    jugadores.companeros [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureOffset ("_Detail",GameManager.Instance.DorsalDerecho(0) ); 
					jugadores.companeros [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureScale ("_Detail", new Vector2 (0.7f,0.7f)); 
					jugadores.companeros [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTexture ("_Detail2", Resources.Load<Texture> ("DORSALES/1")); 
					jugadores.companeros [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureOffset ("_Detail2",GameManager.Instance.DorsalIzquierdo(1) ); 
					jugadores.companeros [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureScale ("_Detail2", new Vector2 (0.7f,0.7f)); 
				}

				}
				if (i == 1) {
						if (GameManager.Instance.GamePersistentData.DorsalDerecha == 9 && GameManager.Instance.GamePersistentData.DorsalIzquierda == 10){
					jugadores.companeros [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponentInChildren<Renderer> ().materials[1].SetTexture ("_Detail", Resources.Load<Texture> ("DORSALES/2")); 
					jugadores.companeros [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureOffset ("_Detail",GameManager.Instance.DorsalDerecho(2) ); 
					jugadores.companeros [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureScale ("_Detail", new Vector2 (0.7f,0.7f)); 
					jugadores.companeros [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTexture ("_Detail2", Resources.Load<Texture> ("DORSALES/1")); 
					jugadores.companeros [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureOffset ("_Detail2",GameManager.Instance.DorsalIzquierdo(1) ); 
					jugadores.companeros [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureScale ("_Detail2", new Vector2 (0.7f,0.7f)); 
				} else {
					//9
					jugadores.companeros [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponentInChildren<Renderer> ().materials[1].SetTexture ("_Detail", Resources.Load<Texture> ("DORSALES/9")); 
					jugadores.companeros [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureOffset ("_Detail",GameManager.Instance.DorsalSoloDer(9) ); 		    	
					jugadores.companeros [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureScale ("_Detail", new Vector2 (0.6f,0.6f));     	
					jugadores.companeros [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTexture ("_Detail2", Resources.Load<Texture> ("DORSALES/1")); 
					jugadores.companeros [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureScale ("_Detail2", new Vector2 (1f,1f)); 
					jugadores.companeros [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureOffset ("_Detail2",GameManager.Instance.DorsalSoloIzq() );
				}
				}
				if (i == 2) {
					if(GameManager.Instance.GamePersistentData.DorsalDerecha == 1 && GameManager.Instance.GamePersistentData.DorsalIzquierda == 1){
					jugadores.companeros [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponentInChildren<Renderer> ().materials[1].SetTexture ("_Detail", Resources.Load<Texture> ("DORSALES/8")); 
					jugadores.companeros [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureOffset ("_Detail",GameManager.Instance.DorsalSoloDer(8) ); 
					jugadores.companeros [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureScale ("_Detail", new Vector2 (0.6f,0.6f)); 
					jugadores.companeros [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTexture ("_Detail2", Resources.Load<Texture> ("DORSALES/1")); 
					jugadores.companeros [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureOffset ("_Detail2",GameManager.Instance.DorsalSoloIzq() ); 
					jugadores.companeros [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureScale ("_Detail2", new Vector2 (1f,1f)); 
				} else {
					//1
					jugadores.companeros [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponentInChildren<Renderer> ().materials[1].SetTexture ("_Detail", Resources.Load<Texture> ("DORSALES/1")); 
				    jugadores.companeros [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureOffset ("_Detail",GameManager.Instance.DorsalDerecho(1) ); 
					jugadores.companeros [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureScale ("_Detail", new Vector2 (0.7f,0.7f)); 
					jugadores.companeros [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTexture ("_Detail2", Resources.Load<Texture> ("DORSALES/1")); 
					jugadores.companeros [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureOffset ("_Detail2",GameManager.Instance.DorsalIzquierdo(1) ); 
					jugadores.companeros [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureScale ("_Detail2", new Vector2 (0.7f,0.7f)); 
				}
				}			
			}
			//defensas del team1  
			for (int i = 0; i < jugadores.defensas.Length; i++) {
				// Defenders 0 to 3 get the single-digit textures "DORSALES/2" to "DORSALES/5" at
				// 0.6 scale plus "DORSALES/1" in the second slot; defenders past index 3 are left
				// as they are.
				if (i == 0) {
					//2
					jugadores.defensas [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponentInChildren<Renderer> ().materials[1].SetTexture ("_Detail", Resources.Load<Texture> ("DORSALES/2")); 
					jugadores.defensas [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureOffset ("_Detail",GameManager.Instance.DorsalSoloDer(2) ); 
					jugadores.defensas [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureScale ("_Detail", new Vector2 (0.6f,0.6f)); 
 
					jugadores.defensas [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTexture ("_Detail2", Resources.Load<Texture> ("DORSALES/1")); 
					jugadores.defensas [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureOffset ("_Detail2",GameManager.Instance.DorsalSoloIzq() ); 
					jugadores.defensas [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureScale ("_Detail2", new Vector2 (1f,1f)); 
 
				}
				if (i == 1) {
					//3
					jugadores.defensas [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponentInChildren<Renderer> ().materials[1].SetTexture ("_Detail", Resources.Load<Texture> ("DORSALES/3")); 
					jugadores.defensas [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureOffset ("_Detail",GameManager.Instance.DorsalSoloDer(3) ); 
					jugadores.defensas [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureScale ("_Detail", new Vector2 (0.6f,0.6f)); 
 
					jugadores.defensas [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTexture ("_Detail2", Resources.Load<Texture> ("DORSALES/1")); 
					jugadores.defensas [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureOffset ("_Detail2",GameManager.Instance.DorsalSoloIzq() ); 
					jugadores.defensas [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureScale ("_Detail2", new Vector2 (1f,1f)); 
 
				}
				if (i == 2) {
					//4
					jugadores.defensas [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponentInChildren<Renderer> ().materials[1].SetTexture ("_Detail", Resources.Load<Texture> ("DORSALES/4")); 
					jugadores.defensas [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureOffset ("_Detail",GameManager.Instance.DorsalSoloDer(4) ); 
					jugadores.defensas [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureScale ("_Detail", new Vector2 (0.6f,0.6f)); 
 
					jugadores.defensas [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTexture ("_Detail2", Resources.Load<Texture> ("DORSALES/1")); 
					jugadores.defensas [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureOffset ("_Detail2",GameManager.Instance.DorsalSoloIzq() ); 
					jugadores.defensas [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureScale ("_Detail2", new Vector2 (1f,1f)); 
				}
				if (i == 3) {
					//5
					jugadores.defensas [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponentInChildren<Renderer> ().materials[1].SetTexture ("_Detail", Resources.Load<Texture> ("DORSALES/5")); 
					jugadores.defensas [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureOffset ("_Detail",GameManager.Instance.DorsalSoloDer(5) ); 
					jugadores.defensas [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureScale ("_Detail", new Vector2 (0.6f,0.6f)); 
 
					jugadores.defensas [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTexture ("_Detail2", Resources.Load<Texture> ("DORSALES/1")); 
					jugadores.defensas [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureOffset ("_Detail2",GameManager.Instance.DorsalSoloIzq() ); 
					jugadores.defensas [i].transform.FindChild ("futbolista_rigged_new").transform.FindChild ("futbolista").GetComponent<Renderer> ().materials[1].SetTextureScale ("_Detail2", new Vector2 (1f,1f)); 
 
				}
			}
		}
		// The starting role is logged at minute 0 for side 1 (home) or 2 (away). Bench takes
		// precedence over captain, and debug runs always log captain.
		if (!debug) {
			if (suplente) {
				if(jugadorLocal){
					matchActions.AddAction(1, AccionesPartido.ActionTypes.BENCH, 0);
				}else{
					matchActions.AddAction(2, AccionesPartido.ActionTypes.BENCH, 0);
				}
			} else if (capitan) {
				if(jugadorLocal){
					matchActions.AddAction(1, AccionesPartido.ActionTypes.CAPTAIN, 0);
				}else{
					matchActions.AddAction(2, AccionesPartido.ActionTypes.CAPTAIN, 0);
				}
			}
		} else {
			suplente = false;
			capitan = true;
			if (suplente) {
				if (jugadorLocal) {
					matchActions.AddAction(1, AccionesPartido.ActionTypes.BENCH, 0);
				} else {
					matchActions.AddAction(2, AccionesPartido.ActionTypes.BENCH, 0);
				}
			} else if (capitan) {
				if (jugadorLocal) {
					matchActions.AddAction(1, AccionesPartido.ActionTypes.CAPTAIN, 0);
				} else {
					matchActions.AddAction(2, AccionesPartido.ActionTypes.CAPTAIN, 0);
				}
			}
		}
		if (!debug) {
			// Match sound effects follow the global mute setting.
			con.sfx.playSfx = !AudioManager.Instance.EffectSoundMuted;
			CogerBanderaPais ();
		} 
	}
	
	/// <summary>
	/// Both flags show the league of the home team, since both clubs play in the same league
	/// ligaJugador. Names map to iconosBanderas 0 to 4; any other name leaves both sprites
	/// unchanged.
	/// </summary>
	void CogerBanderaPais(){
		if(GameManager.Instance.ligaJugador[GameManager.Instance.localTemp-1].LeagueName == "España"){
			banderaLocal.sprite = iconosBanderas[0];
			banderaVisit.sprite = iconosBanderas[0];
		}
		if(GameManager.Instance.ligaJugador[GameManager.Instance.localTemp-1].LeagueName == "Francia"){
			banderaLocal.sprite = iconosBanderas[1];
			banderaVisit.sprite = iconosBanderas[1];
		}
		if(GameManager.Instance.ligaJugador[GameManager.Instance.localTemp-1].LeagueName == "Inglaterra"){
			banderaLocal.sprite = iconosBanderas[2];
			banderaVisit.sprite = iconosBanderas[2];
		}
		if(GameManager.Instance.ligaJugador[GameManager.Instance.localTemp-1].LeagueName == "Italia"){
			banderaLocal.sprite = iconosBanderas[3];
			banderaVisit.sprite = iconosBanderas[3];
		}
		if(GameManager.Instance.ligaJugador[GameManager.Instance.localTemp-1].LeagueName == "Alemania"){
			banderaLocal.sprite = iconosBanderas[4];
			banderaVisit.sprite = iconosBanderas[4];
		}
	}

	/// <summary>
	/// Runs every frame: copies the goals to the in-game scoreboard and scales the stamina bar.
	/// Example: resistencia 6 of 9 gives 66.7, so the bar's x scale becomes 0.667.
	/// </summary>
	void Update(){
		marcadorInGameLocal.text = team1Gol.ToString();
		marcadorInGameVisit.text = team2Gol.ToString();

		float aResistencia = resistencia*100 / resistenciaMax;
		barraResistencia.localScale = new Vector3(aResistencia/100, 1, 1);
	}
	
	/// <summary>
	/// The division is done in integers before it is stored as a float, so decimals are dropped.
	/// Example: values 80 and 70 give 8000/150 = 53 and 7000/150 = 46, summing to 99, not 100.
	/// </summary>
	void CalcularPosesion(){
		team1Por = (team1Value * 100) / (team1Value + team2Value);
		team2Por = (team2Value * 100) / (team1Value + team2Value);
	}

	/// <summary>
	/// Flips the arrows and both labels with a negative x scale toward the home side when it has
	/// more possession; a tie shows the away side. The team name is only written outside debug.
	/// </summary>
	void ActualizarBarraPos(){
		if(team2Por < team1Por){
			flechasPosesion.transform.localScale = new Vector3(-1,1,1);
			equipoPosesion.transform.localScale = new Vector3(-1,1,1);
			//Si no es debug debe haber 2 nombres
			if(!debug){
				equipoPosesion.text = GameManager.Instance.ligaJugador[GameManager.Instance.localTemp-1].Name;
			}
			textPosesion.transform.localScale = new Vector3(-1,1,1);
		}
		else{
			flechasPosesion.transform.localScale = new Vector3(1,1,1);
			equipoPosesion.transform.localScale = new Vector3(1,1,1);
			if(!debug){
				equipoPosesion.text = GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp-1].Name;
			}
			textPosesion.transform.localScale = new Vector3(1,1,1);
		}
	}
	
	/// <summary>
	/// Decides what happens in the current minute, after SimulateMatch has swung possession. Every
	/// path either starts the next SimulateMatch or calls JuegaJugador, which keeps the clock going
	/// in some other way. Int ranges exclude their upper bound throughout.
	/// </summary>
	void EjecutarJugada(){
		// The ball is made kinematic before any roll, so it stays still while the minute is
		// simulated.
		disparo.PelotaKinematic ();
		if (suplente) {
			// From minute 66 on, a benched user has a one-in-five chance each minute (roll 1 of 1
			// to 5) to come on. The saved Suplente flag is cleared as well, and this minute is
			// still simulated as a bench minute.
			if (suplente && GameManager.Instance.GamePersistentData.Suplente && tiempo > 65) {
				int aleatorio = Random.Range (1, 6);
				if (aleatorio == 1) {
					suplente = false;
					GameManager.Instance.GamePersistentData.Suplente = false;
					if (jugadorLocal) {
						matchActions.AddAction (1, AccionesPartido.ActionTypes.ENTER_FIELD, tiempo);
					} else {
						matchActions.AddAction (2, AccionesPartido.ActionTypes.ENTER_FIELD, tiempo);
					}
				}
			}
			// On the bench, the side with more possession (home on a tie) gets event 1, a sure
			// goal. Event 2 gives the other side a one-in-nine goal, event 3 carries a card for
			// the weaker side, and any other roll is a quiet minute. Only quiet minutes here add
			// to minSinJugar.
			switch (Random.Range (1, cantidadDeEventos)) {
			//Situaciones a consideran en el partido-UPDATE
			case 1:
				if (team1Por >= team2Por) {
					team1Gol++;
					matchActions.AddAction (1, AccionesPartido.ActionTypes.GOAL, tiempo);
					resultado.text = team1Gol.ToString () + "     " + team2Gol.ToString ();
					StartCoroutine (SimulateMatch ());
				} else {
					team2Gol++;
					matchActions.AddAction (2, AccionesPartido.ActionTypes.GOAL, tiempo);
					resultado.text = team1Gol.ToString () + "     " + team2Gol.ToString ();
					StartCoroutine (SimulateMatch ());
				}
				break;
			// Event 2 only lets the weaker side score, on a roll of 1 among 1 to 9; otherwise the
			// minute passes with no goal.
			case 2:
				if (team1Por >= team2Por) {
					int prob = Random.Range (1, 10);
					if (prob == 1) {
						team2Gol++;
						matchActions.AddAction (2, AccionesPartido.ActionTypes.GOAL, tiempo);
						resultado.text = team1Gol.ToString () + "     " + team2Gol.ToString ();
						StartCoroutine (SimulateMatch ());
					} else {
						StartCoroutine (SimulateMatch ());
					}
				} else {
					int prob = Random.Range (1, 10);
					if (prob == 1) {
						team1Gol++;
						matchActions.AddAction (1, AccionesPartido.ActionTypes.GOAL, tiempo);
						resultado.text = team1Gol.ToString () + "     " + team2Gol.ToString ();
						StartCoroutine (SimulateMatch ());
					} else {
						StartCoroutine (SimulateMatch ());
					}
				}
				break;
			// Event 3 always carries a card for the weaker side: red on one roll in four (1 of 1
			// to 4), yellow otherwise.
			case 3:
				if (team1Por >= team2Por) {
					int prob = Random.Range (1, 5);
					if (prob == 1) {
				//Tarjeta roja
				matchActions.AddAction(2, AccionesPartido.ActionTypes.RED_CARD, tiempo);
				StartCoroutine (SimulateMatch ());
			} else {
				//Tarjeta amarilla
				matchActions.AddAction(2, AccionesPartido.ActionTypes.YELLOW_CARD, tiempo);
				StartCoroutine (SimulateMatch ());
			}
		} else {
			int prob = Random.Range (1, 5);
			if (prob == 1) {
				//Tarjeta roja
				matchActions.AddAction(1, AccionesPartido.ActionTypes.RED_CARD, tiempo);
				StartCoroutine (SimulateMatch ());
			} else {
				//Tarjeta amarilla
				matchActions.AddAction(1, AccionesPartido.ActionTypes.YELLOW_CARD, tiempo);
				StartCoroutine (SimulateMatch ());
			}
		}
		break;
	default:
		minSinJugar++;
		StartCoroutine (SimulateMatch ());
		break;
	}
	} else {
		// Off the bench, more than 20 minutes in a row without a play force one no matter who has
		// the ball.
		if (minSinJugar > 20) {
			JuegaJugador ();
			minSinJugar = 0;
		} else {
			// A home user only gets a chance to play while the home side has more possession.
			// Leadership must reach a roll of 1 to 99 and then a second roll must be 1. Example:
			// liderazgo 60 and opcionesDeJugar 4 give 60/99 times 1/3, about 20% per minute.
			if (jugadorLocal) {
				if (team1Por > team2Por) {
					int random = Random.Range (1, 100);
					if (liderazgo >= random) {
						int contin;
						contin = Random.Range (1, opcionesDeJugar);
						if (contin == 1) {
							JuegaJugador ();
						} else {
							StartCoroutine(SimulateMatch());
							minSinJugar++;
						}
					} else {
						// A failed leadership check falls back to the event table. Here a chance
						// (event 2) gives the opponent one goal in four and a card always goes to
						// the opponent; every outcome adds to minSinJugar.
						int aleatorio = Random.Range (1, cantidadDeEventos);
						switch (aleatorio) {
						case 1:
							team1Gol++;
							resultado.text = team1Gol.ToString () + "     " + team2Gol.ToString ();
							matchActions.AddAction(1, AccionesPartido.ActionTypes.GOAL, tiempo);
							minSinJugar++;
							StartCoroutine (SimulateMatch ());
							break;
						case 2: 
							int probGoal = Random.Range (1, 5);
							if (probGoal == 1) {
								team2Gol++;
								resultado.text = team1Gol.ToString () + "     " + team2Gol.ToString ();
								matchActions.AddAction(2, AccionesPartido.ActionTypes.GOAL, tiempo);
								minSinJugar++;
								StartCoroutine (SimulateMatch ());
							} else {
								minSinJugar++;
								StartCoroutine (SimulateMatch ());
							}
							break;
						case 3:
							int probRedCard = Random.Range (1, 5);
							if (probRedCard == 1) {
								//Tarjeta roja
								matchActions.AddAction(2, AccionesPartido.ActionTypes.RED_CARD, tiempo);
								minSinJugar++;
								StartCoroutine (SimulateMatch ());
							} else {
								//Tarjeta amarilla
								matchActions.AddAction(2, AccionesPartido.ActionTypes.YELLOW_CARD, tiempo);
								minSinJugar++;
								StartCoroutine (SimulateMatch ());
							}
							break;
						default:
							minSinJugar++;
							StartCoroutine (SimulateMatch ());
							break;
						}
					}
				} else {
					// With the home user's side behind in possession this minute, no play is
					// offered. Event 1 is an away goal, event 2 a one-in-four home goal and event
					// 3 a card for the home side.
					int aleatorio = Random.Range (1, cantidadDeEventos);
					switch (aleatorio) {
					case 1:
						team2Gol++;
						matchActions.AddAction(2, AccionesPartido.ActionTypes.GOAL, tiempo);
						resultado.text = team1Gol.ToString () + "     " + team2Gol.ToString ();
						minSinJugar++;
						StartCoroutine (SimulateMatch ());
						break;
					case 2: 
						int probGoal = Random.Range (1, 5);
						if (probGoal == 1) {
							team1Gol++;
							matchActions.AddAction(1, AccionesPartido.ActionTypes.GOAL, tiempo);
							resultado.text = team1Gol.ToString () + "     " + team2Gol.ToString ();
							minSinJugar++;
							StartCoroutine (SimulateMatch ());
						} else {
							minSinJugar++;
							StartCoroutine (SimulateMatch ());
						}
						break;
					case 3:
						int prob = Random.Range (1, 5);
						if (prob == 1) {
							//Tarjeta roja
							matchActions.AddAction(1, AccionesPartido.ActionTypes.RED_CARD, tiempo);
							minSinJugar++;
							StartCoroutine (SimulateMatch ());
						} else {
							//Tarjeta amarilla
							matchActions.AddAction(1, AccionesPartido.ActionTypes.YELLOW_CARD, tiempo);
							minSinJugar++;
							StartCoroutine (SimulateMatch ());
						}
						break;
					default:
						minSinJugar++;
						StartCoroutine (SimulateMatch ());
						break;
					}
				}
			} else {
				// Mirror of the home logic for an away user: plays are only offered while the away
				// side leads possession, and the event outcomes swap sides.
				if (team1Por < team2Por) {
					int random = Random.Range (1, 100);
					if (liderazgo >= random) {
						int contin;
						contin = Random.Range (1, opcionesDeJugar);
						if (contin == 1) {
							JuegaJugador ();
						} else {
							minSinJugar++;
							StartCoroutine(SimulateMatch());
						}
					} else {
						int aleatorio = Random.Range (1, cantidadDeEventos);
						switch (aleatorio) {
						case 1:
							team2Gol++;
							matchActions.AddAction(2, AccionesPartido.ActionTypes.GOAL, tiempo);
							resultado.text = team1Gol.ToString () + "     " + team2Gol.ToString ();
							minSinJugar++;
							StartCoroutine (SimulateMatch ());
							break;
						case 2: 
							int probGoal = Random.Range (1, 5);
							if (probGoal == 1) {
								team1Gol++;
								matchActions.AddAction(1, AccionesPartido.ActionTypes.GOAL, tiempo);
								resultado.text = team1Gol.ToString () + "     " + team2Gol.ToString ();
								minSinJugar++;
								StartCoroutine (SimulateMatch ());
							} else {
								minSinJugar++;
								StartCoroutine (SimulateMatch ());
							}
							break;
						case 3:
							int probRed = Random.Range (1, 5);
							if (probRed == 1) {
								//Tarjeta roja
								matchActions.AddAction(1, AccionesPartido.ActionTypes.RED_CARD, tiempo);
								minSinJugar++;
								StartCoroutine (SimulateMatch ());
							} else {
								//Tarjeta amarilla
								matchActions.AddAction(1, AccionesPartido.ActionTypes.YELLOW_CARD, tiempo);
								minSinJugar++;
								StartCoroutine (SimulateMatch ());
							}
							break;
						default:
							minSinJugar++;
							StartCoroutine (SimulateMatch ());
							break;
						}
					}
				} else {
					// With the away user's side behind in possession, event 1 is a home goal,
					// event 2 a one-in-four away goal and event 3 a card for the away side.
					int aleatorio = Random.Range (1, cantidadDeEventos);
					switch (aleatorio) {
					case 1:
						team1Gol++;
						matchActions.AddAction(1, AccionesPartido.ActionTypes.GOAL, tiempo);
						resultado.text = team1Gol.ToString () + "     " + team2Gol.ToString ();
						minSinJugar++;
						StartCoroutine (SimulateMatch ());
						break;
					case 2: 
						int prob = Random.Range (1, 5);
						if (prob == 1) {
							team2Gol++;
							matchActions.AddAction(2, AccionesPartido.ActionTypes.GOAL, tiempo);
							resultado.text = team1Gol.ToString () + "     " + team2Gol.ToString ();
							minSinJugar++;
							StartCoroutine (SimulateMatch ());
						} else {
							minSinJugar++;
							StartCoroutine (SimulateMatch ());
						}
						break;
					case 3:
						int probRed = Random.Range (1, 5);
						if (probRed == 1) {
							//Tarjeta roja
							matchActions.AddAction(2, AccionesPartido.ActionTypes.RED_CARD, tiempo);
							minSinJugar++;
							StartCoroutine (SimulateMatch ());
						} else {
							//Tarjeta amarilla
							matchActions.AddAction(2, AccionesPartido.ActionTypes.YELLOW_CARD, tiempo);
							minSinJugar++;
							StartCoroutine (SimulateMatch ());
						}
						break;
					default:
						minSinJugar++;
						StartCoroutine (SimulateMatch ());
						break;
					}
				}
			}
		}
	}
}

/// <summary>
/// Ends the match. Stopping every coroutine kills the clock chain and any fail or goal timers, and
/// clearing jugando keeps a pending Goal from crediting stats. The player and the celebration view
/// are moved to a fixed spot before the end animation; a draw uses the "Derrota" trigger like a
/// loss.
/// </summary>
void CelebracionFinal(){
	StopAllCoroutines();
	jugando = false;
	jugadorMover.transform.localPosition = new Vector3(21.04f,0,-35.81f);
	jugadorMover.transform.localEulerAngles = new Vector3(0f,131.046f,0f);
	jugadorMover.celebracion.transform.localPosition = new Vector3(19.67212f,1.63806f,-36.18089f);
	jugadorMover.celebracion.transform.localEulerAngles = new Vector3(0.927f,77.523f,0f);
	string jugadorFinal = string.Empty;
	if(jugadorLocal){
		if(team1Gol > team2Gol){
			jugadorFinal = "victoriaPartido";
		} else {
			jugadorFinal = "Derrota";
		}
	} else {
		if(team1Gol < team2Gol){
			jugadorFinal = "victoriaPartido";
		} else {
			jugadorFinal = "Derrota";
		}
	}
	jugadorMover.jugadorAnim.SetBool("CorrerDesmarque",false);
	// The result animation and the camera move start together with the fade, so the pose plays
	// while the screen darkens.
	jugadorMover.jugadorAnim.SetTrigger(jugadorFinal);
	StartCoroutine(CelebracionFinalPartido());
	StartCoroutine(FadeToBlack());

}

/// <summary>
/// The linear curve only has keys at 3.5 and 4 seconds, so the overlay stays clear for the first
/// 3.5 seconds and goes fully black over the last half second before the results panel is built.
/// </summary>
IEnumerator FadeToBlack(){
	float t = 0;
	fadeBlack.gameObject.SetActive(true);
	Color black = Color.clear;
	AnimationCurve fade = AnimationCurve.Linear(3.5f,0,4,1);
	float curveamount = fade.Evaluate(t);
	while(t < 4){
		t += Time.deltaTime;
		curveamount = fade.Evaluate(t);
		black.a = curveamount;
		fadeBlack.color = black;
		yield return null;
	}
	StartCoroutine(AparecePanelFinal());
}

/// <summary>
/// FinalPartido runs before the fade loop, so every result text is filled in before the panel
/// becomes visible. The alpha curve reaches 1 after 0.25 seconds, but the loop keeps writing it
/// until t reaches 4.
/// </summary>
IEnumerator AparecePanelFinal(){
	con.sfx.PlaySFX (SFXManager.SoundType.END_MATCH);
	AudioManager.Instance.PlayMusic (musicaPostPartido);
	AudioManager.Instance.MusicVolume = 0.5f;
	float t = 0;
	CanvasRenderer panelFinRender = panelFin.GetComponent<CanvasRenderer>();
	panelFinRender.SetAlpha(0);
	panelFin.SetActive(true);
	AnimationCurve fade = AnimationCurve.Linear(0f,0,0.25f,1);
	float curveamount = fade.Evaluate(t);
	// Filling the panel here also applies the rating and stat changes to persistent data, once per
	// match end.
	FinalPartido();
	while(t < 4){
		t += Time.deltaTime;
		curveamount = fade.Evaluate(t);
		panelFinRender.SetAlpha(curveamount);		
		yield return null;
	}
}

/// <summary>
/// After half a second it hides the match panel, turns on the celebration object and turns off the
/// main camera, then moves the player and the celebration view each frame for about 4 seconds. Only
/// the player's height follows movJugadorYCelebracion.
/// </summary>
IEnumerator CelebracionFinalPartido(){
	jugadorMover.celebracion.GetComponent<LoockAtScript>().enabled = false;
	yield return new WaitForSeconds(0.5f);
	panelPartido.SetActive(false);
	jugadorMover.celebracion.gameObject.SetActive(true);
	GameObject.Find("Camera").GetComponentInChildren<Camera>().enabled = false;
	float t = 0;
	float curveAmount = movJugadorYCelebracion.Evaluate(t);
	while(t < 4){
		t += Time.deltaTime;
		curveAmount = movJugadorYCelebracion.Evaluate(t);
		jugadorMover.transform.position += new Vector3(celebracionFinalSpeedX,curveAmount,celebracionFinalSpeedZ);
		jugadorMover.celebracion.transform.position += new Vector3(celebracionFinalSpeedX,0,celebracionFinalSpeedZ);
		yield return null;
	}
}

/// <summary>
/// Builds the results panel and applies every end-of-match change to persistent data: wins, coach
/// and fan affinity, cached values for later screens and the consumption of one-match items. Kit
/// icons use the same clash rule as Start.
/// </summary>
void FinalPartido(){
	nombreTeam1.text = GameManager.Instance.ligaJugador[GameManager.Instance.localTemp-1].Name.ToUpper();
	nombreTeam2.text = GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp-1].Name.ToUpper();
	if(GameManager.Instance.ligaJugador[GameManager.Instance.localTemp-1].EquipLocal == GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp-1].EquipLocal){
		for(int i=0; i < GameManager.Instance.equipaciones.Length; i++){
			if(GameManager.Instance.equipaciones[i].name == GameManager.Instance.ligaJugador[GameManager.Instance.localTemp-1].EquipLocal){
				team1Icon.sprite = GameManager.Instance.equipaciones[i].iconoEquipacion;
			}
			if(GameManager.Instance.equipaciones[i].name == GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp-1].EquipVisitante){
				team2Icon.sprite = GameManager.Instance.equipaciones[i].iconoEquipacion;
			}
		}
	}else{
		for(int i=0; i < GameManager.Instance.equipaciones.Length; i++){
			if(GameManager.Instance.equipaciones[i].name == GameManager.Instance.ligaJugador[GameManager.Instance.localTemp-1].EquipLocal){
				team1Icon.sprite = GameManager.Instance.equipaciones[i].iconoEquipacion;
			}
			if(GameManager.Instance.equipaciones[i].name == GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp-1].EquipLocal){
				team2Icon.sprite = GameManager.Instance.equipaciones[i].iconoEquipacion;
			}
		}
	}		
	resultadoFinLocal.text = team1Gol.ToString();
	resultadoFinVisit.text = team2Gol.ToString();
	if(team1Gol > team2Gol){
		if(jugadorLocal){
			// Only a win by the user's own side adds to TotalGanados; draws and losses add
			// nothing.
			GameManager.Instance.GamePersistentData.TotalGanados += 1;
			mensajeFin.text = Localization.GetString(GameManager.Instance.GameLanguage, "Match.Win").ToUpper();
		}else{
			mensajeFin.text = Localization.GetString(GameManager.Instance.GameLanguage, "Match.Loose").ToUpper();
		}
	}
	if(team1Gol < team2Gol){
		if(jugadorLocal){
			mensajeFin.text = Localization.GetString(GameManager.Instance.GameLanguage, "Match.Loose").ToUpper();
		}else{
			GameManager.Instance.GamePersistentData.TotalGanados += 1;
			mensajeFin.text = Localization.GetString(GameManager.Instance.GameLanguage, "Match.Win").ToUpper();
		}
	}
	if(team1Gol  == team2Gol){
		mensajeFin.text = Localization.GetString(GameManager.Instance.GameLanguage, "Match.Draw").ToUpper();
	}
	intTotalParticipaciones.text = numParticipaciones.ToString();
	intPasesBuenos.text = pasesJugador.ToString();
	intAsistencias.text = asistenciasJugador.ToString();
	intGoles.text = golesJugador.ToString();
	// Markers are placed and the staggered animations started before the ratings below are
	// written; those texts are set in this same frame, before any animation shows them.
	ColocarIconosCampo();
	StartCoroutine(StartAnimaciones());
	GameManager.Instance.gollocal = team1Gol;
	GameManager.Instance.golvisit = team2Gol;
	#region VALORACIONES
	//Tema de la valoración del entrenador, da entre 0 y 10  en función de valora tu estado de forma, aciertos/fallos en comparación con los goles logrados y los pases al gol
	int porcentajeAciertos = 0;
	// With no plays the success percentage stays 0 rather than dividing by zero.
	if(numParticipaciones > 0){
		porcentajeAciertos = aciertos*100/numParticipaciones;
	}
	// porcentajeAciertos/10 is integer division, so the success part is a whole 0 to 10. Example:
	// 7 of 9 plays gives 77 and then 7; with 2 goals and 1 assist, the coach score is 7+1+1 = 9
	// and the fan score 7+2+0.5 = 9.5, before the bonus below.
	float valEnt = ((porcentajeAciertos/10) + (golesJugador * 0.5f) + asistenciasJugador);
	float valAf = ((porcentajeAciertos/10) + (golesJugador) + (asistenciasJugador * 0.5f));
	// Each goal past the first adds half a point to both scores; with 2 goals both gain 0.5,
	// giving 9.5 and 10.
	if(golesJugador >=2){
		valEnt += ((golesJugador-1) * 0.5f);
		valAf += ((golesJugador-1)* 0.5f);
	}
	if(valEnt > 10){
		valEnt = 10;
	}
	// The affinity change equals valEnt minus 5, so it ranges from -5 to +5: 9.5 adds 4.5. It is
	// shown with no decimals, with a plus sign when not negative.
	float incrementoVal = 5-(10-valEnt);
	GameManager.Instance.GamePersistentData.Entrenador += incrementoVal;
	if(incrementoVal < 0){
		valEntrenaInt.text = valEnt.ToString("#0.00");
		afinidadGanadaEntrenador.text = incrementoVal.ToString("#0");
	}else{
		valEntrenaInt.text = valEnt.ToString("#0.00");
		afinidadGanadaEntrenador.text = "+" + incrementoVal.ToString("#0");
	}
	// Four bands pick the coach text: below 2.5, 2.5 to under 5, 5 to 7.5 inclusive, and above
	// 7.5. They cover every value, so valEntrenador is always set.
	if(valEnt < 2.5f){
		valEntrenador.text = Localization.GetString(GameManager.Instance.GameLanguage, "Match.Entrenador.1").ToUpper();
	}
	if(valEnt >= 2.5f && valEnt < 5){
		valEntrenador.text = Localization.GetString(GameManager.Instance.GameLanguage, "Match.Entrenador.2").ToUpper();
	}
	if(valEnt >= 5f && valEnt <= 7.5f){
		valEntrenador.text = Localization.GetString(GameManager.Instance.GameLanguage, "Match.Entrenador.3").ToUpper();
	}
	if(valEnt > 7.5f){
		valEntrenador.text = Localization.GetString(GameManager.Instance.GameLanguage, "Match.Entrenador.4").ToUpper();
	}
	//Tema hinchas, da entre 0 y 10 en función de goles * (stat goles - 1)*0.5, aciertos-fallos/participaciones *10, pases * stat pases
	if(valAf > 10){
		valAf = 10;
	}
	float incrementoAf = 5-(10-valAf);
	GameManager.Instance.GamePersistentData.Aficion += incrementoAf;
	if(incrementoAf < 0){
		valAficionInt.text = valAf.ToString("#0.00");
		afinidadGanadaAficion.text = incrementoAf.ToString("#0");
	}else{
		valAficionInt.text = valAf.ToString("#0.00");
		afinidadGanadaAficion.text = "+" + incrementoAf.ToString("#0");
	}
	if(valAf < 2.5f){
		valAficionados.text = Localization.GetString(GameManager.Instance.GameLanguage, "Match.Aficion.1").ToUpper();
	}
	if(valAf >= 2.5f && valAf < 5){
		valAficionados.text = Localization.GetString(GameManager.Instance.GameLanguage, "Match.Aficion.2").ToUpper();
	}
	if(valAf >= 5f && valAf <= 7.5){
		// In the third band, players under 20 get a different fan text.
		if(GameManager.Instance.GamePersistentData.Edad < 20){
			valAficionados.text = Localization.GetString(GameManager.Instance.GameLanguage, "Match.Aficion.3").ToUpper();
		}else{
			valAficionados.text = Localization.GetString(GameManager.Instance.GameLanguage, "Match.Aficion.3.2").ToUpper();
		}
	}
	if(valAf > 7.5){
		valAficionados.text = Localization.GetString(GameManager.Instance.GameLanguage, "Match.Aficion.4").ToUpper();
	}
	
	//Integración en entrenamientos tematica de afinidad
	float medVal = (valEnt + valAf)/2;
	GameManager.Instance.tempValoracion = medVal;
	GameManager.Instance.tempAsis = asistenciasJugador;
	GameManager.Instance.tempGoles = golesJugador;
	GameManager.Instance.tempParticipaciones = numParticipaciones;
	#endregion
	//Control del consumo de objetos
	if(GameManager.Instance.maletin){
		if(((valAf+valEnt)/2) >= 2.5f){
			GameManager.Instance.maletinFail = true;
		}
		GameManager.Instance.maletin = false;
	}
	if(GameManager.Instance.GamePersistentData.PocionEnergia){
		GameManager.Instance.GamePersistentData.PocionEnergia = false;
	}
	// Each used boost potion takes 20 off its stat and is cleared, so it only lasts for this
	// match.
	if(GameManager.Instance.GamePersistentData.PocionPotencia){
		GameManager.Instance.GamePersistentData.potencia -= 20;
		GameManager.Instance.GamePersistentData.PocionPotencia = false;
	}
	if(GameManager.Instance.GamePersistentData.PocionPrecision){
		GameManager.Instance.GamePersistentData.precision -= 20;
		GameManager.Instance.GamePersistentData.PocionPrecision = false;
	}
	if(GameManager.Instance.GamePersistentData.PocionResistencia){
		GameManager.Instance.GamePersistentData.resistencia -= 20;
		GameManager.Instance.GamePersistentData.PocionResistencia = false;
	}
}

/// <summary>
/// Places one marker per play on the results map. z from -75 to 0 maps to -470 to 470 and x from
/// -25 to 25 maps to -300 to 300; Mathf.Lerp clamps outside those ranges. Example: z = -37.5 gives
/// 0.
/// </summary>
void ColocarIconosCampo(){
	int numFail = 0;
	int numAssist = 0;
	int numPass = 0;
	int numGol = 0;
	for(int i=0;i < jugadas.Count; i++){
		//Interpolación de ubicación en terreno de juego
		float x;
		x = Mathf.Lerp(-470,470,(jugadas.ElementAt(i).posJugada.z - -75)/(75));
		// 1 - x flips the value across the centre with a one-unit shift, e.g. 200 becomes -199, so
		// away matches show the map from the other end; y is flipped the same way for home
		// matches.
		if(!jugadorLocal){
			x = 1 - x;
		}
		float y;
		y = Mathf.Lerp(-300,300,(jugadas.ElementAt(i).posJugada.x - -25)/50);
		if(jugadorLocal){
			y = 1 - y;
		}
		// Kinds are tested in the order assist, pass, goal and then fail, so a record with several
		// flags gets only the first matching marker.
		if(jugadas.ElementAt(i).asistencia){
			assistImg[numAssist].gameObject.SetActive(true);
			assistImg[numAssist].rectTransform.anchoredPosition3D = new Vector3(x,y,0);
			numAssist++;
		}else{
			if(jugadas.ElementAt(i).pase){
				passImg[numPass].gameObject.SetActive(true);
				passImg[numPass].rectTransform.anchoredPosition3D = new Vector3(x,y,0);
				numPass++;
			}else{
				if(jugadas.ElementAt(i).gol){
					golImg[numGol].gameObject.SetActive(true);
					golImg[numGol].rectTransform.anchoredPosition3D = new Vector3(x,y,0);
					numGol++;
				}else{
					failImg[numFail].gameObject.SetActive(true);
					failImg[numFail].rectTransform.anchoredPosition3D = new Vector3(x,y,0);
					numFail++;
				}
			}
		}
	}
}

/// <summary>
/// Reveals the results in sequence, one step every tiempoEsperaAnimaciones seconds, and enables the
/// exit button after the seventh step. Each started coroutine runs on its own, so the steps can
/// overlap.
/// </summary>
IEnumerator StartAnimaciones(){
	StartCoroutine(AnimacionGloboPases());
	yield return new WaitForSeconds(tiempoEsperaAnimaciones);
	StartCoroutine(AnimacionGloboGoles());
	yield return new WaitForSeconds(tiempoEsperaAnimaciones);
	StartCoroutine(AnimacionGloboAsistencias());
	yield return new WaitForSeconds(tiempoEsperaAnimaciones);
	StartCoroutine(AnimacionGloboParticipacion());
	yield return new WaitForSeconds(tiempoEsperaAnimaciones);
	StartCoroutine(AnimacionSueldo());
	yield return new WaitForSeconds(tiempoEsperaAnimaciones);
	StartCoroutine(AnimacionPanelEntrenador());
	yield return new WaitForSeconds(tiempoEsperaAnimaciones);
	StartCoroutine(AnimacionPanelAficion());
	yield return new WaitForSeconds(tiempoEsperaAnimaciones);
	botonParaFin.SetActive(true);
}

/// <summary>
/// Fades the salary label and its coin image in, then starts the salary count. The loop ends only
/// when animGlobos reaches 1, so the curve must reach that value.
/// </summary>
IEnumerator AnimacionSueldo(){
	sueldo.text = Localization.GetString(GameManager.Instance.GameLanguage, "Fichar.Sueldo").ToUpper() + ": +00";
	//texto del sueldo
	Image billete = sueldo.transform.FindChild("Image").GetComponent<Image>();
	float currentTime = 0;
	float curveAmount = animGlobos.Evaluate(currentTime);
	Color blanco = sueldo.color;
	blanco.a = curveAmount;
		
	while (curveAmount < 1)
	{
		currentTime += Time.deltaTime * 1.5f;
		curveAmount = animGlobos.Evaluate(currentTime);
		blanco.a = curveAmount;
		sueldo.color = blanco;
		billete.color = blanco;
		
		yield return null;
	}
	StartCoroutine(EmpiezaCuenta());
	// countx2 grows by one per results screen and the X2 offer appears when it has reached 4, then
	// resets; starting from 0, the offer shows on every fifth match.
	if(GameManager.Instance.countx2 >= 4){
		StartCoroutine(AnimacionStartBotonX2());
		GameManager.Instance.countx2 = 0;
	}
	else{
		GameManager.Instance.countx2 ++;
	}
}

/// <summary>
/// Grows the X2 button from zero at six times the pulse step per frame until its scale reaches 1,
/// then starts the endless pulse. The glow spin and coin wobble start at the same moment.
/// </summary>
IEnumerator AnimacionStartBotonX2(){
	BotonX2.transform.localScale = Vector3.zero;
	BotonX2.SetActive(true);
	StartCoroutine(GiroBrillo());
	StartCoroutine(MovBillete1());
	while(BotonX2.transform.localScale.x < 1){
		BotonX2.transform.localScale += new Vector3(animacionX2Speed*6,animacionX2Speed*6,animacionX2Speed*6);
		yield return null;
	}
	StartCoroutine(AnimacionContinuaX2());
}

/// <summary>
/// Pulses between 1 and 1.1 scale by animacionX2Speed per frame, restarting itself after each cycle
/// until a StopAllCoroutines or the object is disabled.
/// </summary>
IEnumerator AnimacionContinuaX2(){
	while(BotonX2.transform.localScale.x < 1.1){
		BotonX2.transform.localScale += new Vector3(animacionX2Speed,animacionX2Speed,animacionX2Speed);
		yield return null;
	}
	while(BotonX2.transform.localScale.x > 1){
		BotonX2.transform.localScale -= new Vector3(animacionX2Speed,animacionX2Speed,animacionX2Speed);
		yield return null;
	}
	StartCoroutine(AnimacionContinuaX2());
}

	/// <summary>
	/// Rotates the glow through a full turn every 1/rotBrillo seconds and starts itself again, so
	/// it never ends on its own.
	/// </summary>
	IEnumerator GiroBrillo(){
		RectTransform brillo = BotonX2.transform.FindChild("brillogira").GetComponent<RectTransform>();;
        float t = 0;
        AnimationCurve giro = AnimationCurve.Linear(0f,0,1f,360f);
        float curveAmount = 0;
		while (t < 1){
			t += Time.deltaTime * rotBrillo;
			curveAmount = giro.Evaluate(t);

            brillo.localEulerAngles = new Vector3(0,0,curveAmount);
            yield return null;
        }
        StartCoroutine(GiroBrillo());		
	}

	/// <summary>
	/// MovBillete1 and MovBillete2 start each other, tilting the coins from 0 to -10 degrees and
	/// back, each half taking 1/movBilletes seconds.
	/// </summary>
	IEnumerator MovBillete1(){
		RectTransform billete = BotonX2.transform.FindChild("billetes").GetComponent<RectTransform>();;
        float t = 0;
        AnimationCurve mov = AnimationCurve.Linear(0f,0,1f,-10f);
        float curveAmount = 0;
		while (t < 1){
			t += Time.deltaTime * movBilletes;
			curveAmount = mov.Evaluate(t);

            billete.localEulerAngles = new Vector3(0,0,curveAmount);
            yield return null;
        }
        StartCoroutine(MovBillete2());		
	}

		IEnumerator MovBillete2(){
		RectTransform billete = BotonX2.transform.FindChild("billetes").GetComponent<RectTransform>();;
        float t = 0;
        AnimationCurve mov = AnimationCurve.Linear(0f,-10f,1f,0f);
        float curveAmount = 0;
		while (t < 1){
			t += Time.deltaTime * movBilletes;
			curveAmount = mov.Evaluate(t);

            billete.localEulerAngles = new Vector3(0,0,curveAmount);
            yield return null;
        }
        StartCoroutine(MovBillete1());		
	}
	/// <summary>
	/// Counts up one coin per 0.02 s, at least one frame each. Example: GainedCoins 100 and XSueldo
	/// 0.5 count to 150, about 3 s. sueldoACobrar is set before counting, as in EmpiezaCuentaPlus,
	/// so leaving mid-count still pays the salary.
	/// </summary>
	IEnumerator EmpiezaCuenta(){
		sueldoACobrar = Mathf.RoundToInt(GameManager.Instance.GamePersistentData.GainedCoins * (1+ GameManager.Instance.GamePersistentData.XSueldo));
		int intSueldo = 0;
		// "00" and "##00" both pad to at least two digits, so 7 shows as "+07".
		sueldo.text = Localization.GetString(GameManager.Instance.GameLanguage, "Fichar.Sueldo").ToUpper() + ": +" + intSueldo.ToString("00");
		while(intSueldo < GameManager.Instance.GamePersistentData.GainedCoins * (1 + GameManager.Instance.GamePersistentData.XSueldo)){
			intSueldo ++;
			sueldo.text = Localization.GetString(GameManager.Instance.GameLanguage, "Fichar.Sueldo").ToUpper() + ": +" + intSueldo.ToString("##00");
			yield return new WaitForSeconds(0.02f);
		}
		sueldoACobrar = Mathf.RoundToInt(GameManager.Instance.GamePersistentData.GainedCoins * (1+ GameManager.Instance.GamePersistentData.XSueldo));
	}

	/// <summary>
	/// Public counter for the given amount, e.g. a doubled salary; like EmpiezaCuenta it counts
	/// from zero one coin per 0.02 seconds. It enables the exit button when done, which also covers
	/// the case where StartAnimaciones has not reached that step.
	/// </summary>
	public IEnumerator EmpiezaCuentaPlus(int doble){
		sueldoACobrar = doble;
		int intSueldo = 0;
		sueldo.text = Localization.GetString(GameManager.Instance.GameLanguage, "Fichar.Sueldo").ToUpper() + ": +" + intSueldo.ToString("00");
		while(intSueldo < doble){
			intSueldo ++;
			sueldo.text = Localization.GetString(GameManager.Instance.GameLanguage, "Fichar.Sueldo").ToUpper() + ": +" + intSueldo.ToString("##00");
			yield return new WaitForSeconds(0.02f);
		}
		botonParaFin.SetActive(true);
		sueldoACobrar = doble;
	}
	/// <summary>
	/// The four bubble coroutines stretch their graphic and number on x along animGlobos until the
	/// curve reaches 1, so that curve must end at 1 or higher.
	/// </summary>
	IEnumerator AnimacionGloboPases(){
		float currentTime = 0;
		float curveAmount = animGlobos.Evaluate(currentTime);
		
		while (curveAmount < 1)
		{
			currentTime += Time.deltaTime * speedAnimGlobos;
			curveAmount = animGlobos.Evaluate(currentTime);
			globoPases.transform.localScale = new Vector3(curveAmount,1,1);
			intPasesBuenos.transform.localScale = new Vector3(curveAmount,1,1);
			yield return null;
		}
	}

	IEnumerator AnimacionGloboGoles(){
		float currentTime = 0;
		float curveAmount = animGlobos.Evaluate(currentTime);
		
		while (curveAmount < 1)
		{
			currentTime += Time.deltaTime * speedAnimGlobos;
			curveAmount = animGlobos.Evaluate(currentTime);
			globoGoles.transform.localScale = new Vector3(curveAmount,1,1);
			intGoles.transform.localScale = new Vector3(curveAmount,1,1);
			yield return null;
		}
	}

	IEnumerator AnimacionGloboAsistencias(){
		float currentTime = 0;
		float curveAmount = animGlobos.Evaluate(currentTime);
		
		while (curveAmount < 1)
		{
			currentTime += Time.deltaTime * speedAnimGlobos;
			curveAmount = animGlobos.Evaluate(currentTime);
			globoAsistencias.transform.localScale = new Vector3(curveAmount,1,1);
			intAsistencias.transform.localScale = new Vector3(curveAmount,1,1);
			yield return null;
		}
	}

	IEnumerator AnimacionGloboParticipacion(){
		float currentTime = 0;
		float curveAmount = animGlobos.Evaluate(currentTime);
		
		while (curveAmount < 1)
		{
			currentTime += Time.deltaTime * speedAnimGlobos;
			curveAmount = animGlobos.Evaluate(currentTime);
			globoParticipaciones.transform.localScale = new Vector3(curveAmount,1,1);
			// The participation number is stretched with a negative x, so it shows mirrored on x,
			// unlike the other three numbers.
			intTotalParticipaciones.transform.localScale = new Vector3(curveAmount * -1,1,1);
			yield return null;
		}
	}

	/// <summary>
	/// Finds each part of the coach panel by its exact hierarchy name, so renaming a child breaks
	/// these lookups. Each colour keeps its hue and only its alpha follows animGlobos; the grey
	/// background stops at half opacity.
	/// </summary>
	IEnumerator AnimacionPanelEntrenador(){
		float currentTime = 0;
		float curveAmount = animGlobos.Evaluate(currentTime);
		//panel gris fondo
		Image panelFondo = PanelValEntrenador.transform.FindChild("Panel").GetComponent<Image>();
		//texto val
		Text textVal = panelFondo.transform.FindChild("Text").GetComponent<Text>();
		
		//panel blanco foto
		Image panelFoto = PanelValEntrenador.transform.FindChild("Panel (1)").GetComponent<Image>();
		//imagen blanca fondo foto
		Image fondoFoto = panelFoto.transform.FindChild("Image").GetComponent<Image>();
		//imagen blanca foto
		Image foto = panelFoto.transform.FindChild("Image (1)").GetComponent<Image>();
		//panel blanco info val
		Image panelValYNota = PanelValEntrenador.transform.FindChild("Panel (2)").GetComponent<Image>();
		//panel azul afinidad
		Image panelAfinidad = panelValYNota.transform.FindChild("Panel").GetComponent<Image>();
		//text afinidad
		Text textAfinidad = panelAfinidad.transform.FindChild("Text (2)").GetComponent<Text>();
		//text afinidad int
		Text textIntAfinity = panelAfinidad.transform.FindChild("Text").GetComponent<Text>();
		//panel negro nota
		Image panelNota = panelValYNota.transform.FindChild("Panel (1)").GetComponent<Image>();
		//text text nota
		Text textNota = panelNota.transform.FindChild("Text (2)").GetComponent<Text>();
		//text int nota
		Text textIntNota = panelNota.transform.FindChild("Text (1)").GetComponent<Text>();
		//imagen laurel izq
		Image laurel1 = panelNota.transform.FindChild("Image").GetComponent<Image>();
		//imagen laurel dch
		Image laurel2 = panelNota.transform.FindChild("Image (1)").GetComponent<Image>();
		
		Color blanco = textVal.color;
		Color Azul = fondoFoto.color;
		Color AzulClaro = panelAfinidad.color;
		Color Negro = panelNota.color;		
		Color Gris = panelFondo.color;
		Gris.a = curveAmount;
		blanco.a = curveAmount;
		Azul.a = curveAmount;
		Negro.a = curveAmount;
		AzulClaro.a = curveAmount;

 		// Scaling runs in parallel and ends when its own time reaches 1, not when a curve value
 		// does.
 		StartCoroutine(AnimScalaPanelEntrenador());

		while (curveAmount < 1)
		{
			currentTime += Time.deltaTime * speedAnimGlobos;
			curveAmount = animGlobos.Evaluate(currentTime);	
			Gris.a = curveAmount * 0.5f;			
			blanco.a = curveAmount;
			Azul.a = curveAmount;
			Negro.a = curveAmount;
			AzulClaro.a = curveAmount;
			panelFondo.color = Gris;
			textVal.color = blanco;
			panelFoto.color = blanco;
			fondoFoto.color = Azul;
			foto.color = blanco;
			panelValYNota.color = blanco;
			panelAfinidad.color = AzulClaro;
			textAfinidad.color = blanco;
			textIntAfinity.color = blanco;
			panelNota.color = Negro;
			textNota.color = blanco;
			textIntNota.color = blanco;
			laurel1.color = blanco;
			laurel2.color = blanco;
			
			
			yield return null;
		}
	}
	/// <summary>
	/// Scales the whole coach panel along animCuadrosVal over 1/speedAnimGlobos seconds.
	/// </summary>
	IEnumerator AnimScalaPanelEntrenador(){
		float currentTime = 0;
		float curveAmount = animCuadrosVal.Evaluate(currentTime);
		while(currentTime < 1){
			currentTime += Time.deltaTime * speedAnimGlobos;
			curveAmount = animCuadrosVal.Evaluate(currentTime);	
			PanelValEntrenador.transform.localScale = new Vector3(curveAmount,curveAmount,curveAmount);
			yield return null;
		}
	}
	IEnumerator AnimScalaPanelAficion(){
		float currentTime = 0;
		float curveAmount = animCuadrosVal.Evaluate(currentTime);
		while(currentTime < 1){
			currentTime += Time.deltaTime * speedAnimGlobos;
			curveAmount = animCuadrosVal.Evaluate(currentTime);	
			PanelValAficion.transform.localScale = new Vector3(curveAmount,curveAmount,curveAmount);
			yield return null;
		}
	}
	
	/// <summary>
	/// Same fade-in as the coach panel for the fan panel, with the same child names; the affinity
	/// strip keeps its own colour instead of the light blue.
	/// </summary>
	IEnumerator AnimacionPanelAficion(){
		float currentTime = 0;
		float curveAmount = animGlobos.Evaluate(currentTime);
		//panel gris fondo
		Image panelFondo = PanelValAficion.transform.FindChild("Panel").GetComponent<Image>();
		//texto val
		Text textVal = panelFondo.transform.FindChild("Text").GetComponent<Text>();
		
		//panel blanco foto
		Image panelFoto = PanelValAficion.transform.FindChild("Panel (1)").GetComponent<Image>();
		//imagen blanca fondo foto
		Image fondoFoto = panelFoto.transform.FindChild("Image").GetComponent<Image>();
		//imagen blanca foto
		Image foto = panelFoto.transform.FindChild("Image (1)").GetComponent<Image>();
		//panel blanco info val
		Image panelValYNota = PanelValAficion.transform.FindChild("Panel (2)").GetComponent<Image>();
		//panel azul afinidad
		Image panelAfinidad = panelValYNota.transform.FindChild("Panel").GetComponent<Image>();
		//text afinidad
		Text textAfinidad = panelAfinidad.transform.FindChild("Text (2)").GetComponent<Text>();
		//text afinidad int
		Text textIntAfinity = panelAfinidad.transform.FindChild("Text").GetComponent<Text>();
		//panel negro nota
		Image panelNota = panelValYNota.transform.FindChild("Panel (1)").GetComponent<Image>();
		//text text nota
		Text textNota = panelNota.transform.FindChild("Text (2)").GetComponent<Text>();
		//text int nota
		Text textIntNota = panelNota.transform.FindChild("Text (1)").GetComponent<Text>();
		//imagen laurel izq
		Image laurel1 = panelNota.transform.FindChild("Image").GetComponent<Image>();
		//imagen laurel dch
		Image laurel2 = panelNota.transform.FindChild("Image (1)").GetComponent<Image>();
		
		Color blanco = textVal.color;
		Color Azul = fondoFoto.color;
		Color Negro = panelNota.color;		
		Color Gris = panelFondo.color;
		Color verde = panelAfinidad.color;
		Gris.a = curveAmount;
		blanco.a = curveAmount;
		Azul.a = curveAmount;
		Negro.a = curveAmount;
		verde.a = curveAmount;

 		StartCoroutine(AnimScalaPanelAficion());

		while (curveAmount < 1)
		{
			currentTime += Time.deltaTime * speedAnimGlobos;
			curveAmount = animGlobos.Evaluate(currentTime);	
			Gris.a = curveAmount * 0.5f;			
			blanco.a = curveAmount;
			Azul.a = curveAmount;
			Negro.a = curveAmount;
			verde.a = curveAmount;
			panelFondo.color = Gris;
			textVal.color = blanco;
			panelFoto.color = blanco;
			fondoFoto.color = Azul;
			foto.color = blanco;
			panelValYNota.color = blanco;
			panelAfinidad.color = verde;
			textAfinidad.color = blanco;
			textIntAfinity.color = blanco;
			panelNota.color = Negro;
			textNota.color = blanco;
			textIntNota.color = blanco;
			laurel1.color = blanco;
			laurel2.color = blanco;
			
			
			yield return null;
		}
	}
	
	/// <summary>
	/// One tick of the match clock: waits matchSpeed seconds, advances the minute, recomputes
	/// possession and swings it by 0 to 10 points toward a random side. Example: 53/46 with a swing
	/// of 7 toward the visitor gives 46/53, so the visitor leads this minute.
	/// </summary>
	IEnumerator SimulateMatch(){
		mensaje.gameObject.SetActive(false);
		yield return new WaitForSeconds(matchSpeed);
		tiempo++;
		time.text = tiempo.ToString() + "'";
		float variacion = Random.Range(0,11);
		int azar = Random.Range(1,3);
		CalcularPosesion();
		if(azar == 1){
			team1Por = team1Por + variacion;
			team2Por = team2Por - variacion;
		}else{
			team1Por = team1Por - variacion;
			team2Por = team2Por + variacion;
		}
		// Debug matches only end when minute 9000 is reached.
		if(debug){
			if(tiempo >= 9000){
				if(tiempo >= 9000){
					CelebracionFinal();
				}else{
					int random = Random.Range(1,4);
					if(random == 1){
						CelebracionFinal();
					}else{
						ActualizarBarraPos();
						EjecutarJugada();
					}
				}
			}else{
				ActualizarBarraPos();
				EjecutarJugada();
			}
		}else{
			// From minute 90 each tick has a one-in-three chance (roll 1 of 1 to 3) to end the
			// match, and minute 95 always ends it.
			if(tiempo >= 90){
				if(tiempo >= 95){
					CelebracionFinal();
				}else{
					int random = Random.Range(1,4);
					if(random == 1){
						CelebracionFinal();
					}else{
						ActualizarBarraPos();
						EjecutarJugada();
					}
				}
			}else{
				ActualizarBarraPos();
				EjecutarJugada();
			}
		}
	}

	/// <summary>
	/// Fail timer: the parameter hides the tiempo field, so only the delay is read here.
	/// </summary>
	IEnumerator TiempoHastaFail(float tiempo){
		yield return new WaitForSeconds(tiempo);
		Fallar();
	}
	
	/// <summary>
	/// Replaces every running coroutine, including the clock, with a single timer that ends the
	/// play as failed after the given seconds.
	/// </summary>
	public void LlamarFin(float time){
		StopAllCoroutines();
		StartCoroutine(TiempoHastaFail(time));
	}
	
	/// <summary>
	/// Starts an interactive play: stops the clock, resets the player animator and goalkeeper,
	/// places the ball and players for a chosen setup and hides the match panel. The clock restarts
	/// later from the outcome callback. Each play costs one stamina point and counts as a
	/// participation.
	/// </summary>
	public void JuegaJugador(){
		jugadorAnim.SetBool("correrEntreno", false);
		goal = false;
		pase = false;
		if(debug){
			resistencia = 1000;
		}
		if (flashes) {
			flashes.Stop ();
		}
		if (goalVfx) {
			goalVfx.Stop ();
		}
		{ //! Sound for starting match
			con.sfx.PlaySFX(SFXManager.SoundType.WHISTLE_PLAY);
			// While the saved Tutorial flag is false, outside debug, the tutorial is shown and the
			// play always uses setup 4; that path skips the stamina check.
			if(!GameManager.Instance.GamePersistentData.Tutorial && !debug){
				tuto.Show ();
				jugadaActiva = true;
				goal = false;
				pase = false;
				StopAllCoroutines();
				//Forzar reset de Disparo de pelota
				disparo.PelotaKinematic();
				//Activar Animator de jugador
				jugadorAnim.enabled = true;
				//Idle de Jugador
				jugadorAnim.SetTrigger("ResetToIdle");
				numParticipaciones++;
				portero.reset();
				int pos = 4;
				disparo.ColocarBalonEnCampo(pos);
				jugadores.ColocarJugadores(pos);
				resistencia--;
				panelPartido.SetActive(false);
				portero.reset();
			}else{
				jugadaActiva = true;
				goal = false;
				pase = false;
				StopAllCoroutines();
				//Forzar reset de Disparo de pelota
				disparo.PelotaKinematic();
				//Activar Animator de jugador
				jugadorAnim.enabled = true;
				// With no stamina left the user is logged as substituted, benched, and the clock
				// resumes without a play.
				if(resistencia <= 0){
				resistencia += Random.Range(0,1);
					if(resistencia <=0){
						if(jugadorLocal){
							matchActions.AddAction(1, AccionesPartido.ActionTypes.SUBSTITUTED, tiempo);
						}else{
							matchActions.AddAction(2, AccionesPartido.ActionTypes.SUBSTITUTED, tiempo);
						}
						suplente = true;
						StartCoroutine(SimulateMatch());
					}
				}else{
					// Clears celebration triggers that may still be queued from an earlier goal so
					// they cannot fire during this play.
					jugadorAnim.ResetTrigger ("Celebracion1");
					jugadorAnim.ResetTrigger ("Celebracion2");
					jugadorAnim.ResetTrigger ("Celebracion3");
					jugadorAnim.ResetTrigger ("Celebracion4");
					jugadorAnim.ResetTrigger ("Celebracion5");
					//Idle de Jugador
					jugadorAnim.SetTrigger("ResetToIdle");
					numParticipaciones++;
					portero.reset();
					if(debug){
						capitan = true;
					}
					// Non-captains get an open-play setup from 1 to 5.
					if(!capitan){
						int random = Random.Range(1,6);
						disparo.ColocarBalonEnCampo(random);
						jugadores.ColocarJugadores(random);
					}else{
						// Captains roll 1 to 9: 9 is a corner, 8 a free kick, 7 a penalty on one
						// roll in four (else a free kick), and 1 to 6 open play with that setup
						// number.
						int random = Random.Range(1,10);
						corner = false;
						switch(random){
							//Corner
							case 9:
								disparo.ColocarParaCorner();
								jugadores.ColocarJugadoresCorner();
								corner = true;
							break;
							//Falta
							case 8:
								disparo.ColocarParaFalta();
								jugadores.ColocarJugadoresFalta();
							break;
								//Penalti
							case 7:
								int r = UnityEngine.Random.Range(1,5);
								if(r == 4){
									disparo.ColocarParaPenalty();
									jugadores.ColocarJugadoresPenalty();
								}else{
									disparo.ColocarParaFalta();
									jugadores.ColocarJugadoresFalta();
								}
							break;
							//Jugada normal
							default:
								disparo.ColocarBalonEnCampo(random);
								jugadores.ColocarJugadores(random);
								break;
						}
						portero.reset();
					}
					// Example: a saved Resistencia of 90 gives 9 points in EmpezarPartido, so a
					// user can start nine plays before being substituted.
					resistencia--;
					panelPartido.SetActive(false);
				}
			}
		}
	}
	
	/// <summary>
	/// Stops the clock and any fail timer, plays the goal sound for this division, starts the
	/// mover's celebration timer and hands off to Goal with a 10-second window.
	/// </summary>
	public void LlamarGoal(float tiempo){
		StopAllCoroutines();
		con.sfx.PlayGoal (division);
		jugadorMover.StartCelebrationTime();
		if (flashes) {
			flashes.Play ();
		}
		StartCoroutine(Goal(10));
	}
	
	/// <summary>
	/// Shows the goal or assist message, starts the crowd effect a quarter second later and waits
	/// the rest of the window. It credits the outcome only if the match is still on, and always
	/// respawns the ball.
	/// </summary>
	public IEnumerator Goal(float tiempo){
		if(asistencia){
			mensaje.gameObject.SetActive(true);
			mensaje.fontSize = 165;
			mensaje.text = Localization.GetString(GameManager.Instance.GameLanguage, "Match.Asistense").ToUpper();
			AnimationMensaje();
		}else{
			mensaje.gameObject.SetActive(true);
			mensaje.fontSize = 300;
			mensaje.text = Localization.GetString(GameManager.Instance.GameLanguage, "Match.Goal").ToUpper();
			mensaje.GetComponent<ShakeUI>().Play();
			AnimationMensaje();
		}
		yield return new WaitForSeconds(0.25f);
		if (goalVfx) {
			goalVfx.Play ();
		}
		yield return new WaitForSeconds(tiempo - 0.25f);
		mensaje.GetComponent<ShakeUI>().Stop();
		if(jugando){
			if(asistencia){
				Asistencia();
				asistencia = false;
			}else{
				Gol();
			}
		}
		disparo.Respawn();
	}
	
	/// <summary>
	/// Ends a play as failed unless a goal or a pass has already been flagged; in that case a late
	/// timer just clears the flags. Coroutines are stopped before SimulateMatch starts so the new
	/// clock is not killed at once.
	/// </summary>
	public void Fallar(){
		if(!goal && !pase){
			jugadorAnim.SetTrigger("ResetToIdle");
			jugadaActiva = false;
			if (animateCloth) {
				DeactivateCloth();
			}
			panelPartido.SetActive(true);
			if(asistencia){
				// A failed play that followed a PaseAsis pass is stored with a different flag than
				// a plain miss.
				jugadas.Add(new Jugadas(posInicioJugada,false,false,true));
			}else{
				jugadas.Add(new Jugadas(posInicioJugada,false,false,false));
			}
			//Quitar UI Shot
			uiShot.HidePanel();
			disparo.ColocarBalonEnCampo(3);
			StopAllCoroutines();
			// The goalkeeper, its dive and the ball target are told the shot finished without a
			// goal (false), which Gol and Asistencia pass as true.
			portero.eventShootFinish(false);
			vueloPortero.finishShoot(false);
			ballTarget.shootFinish(false);
			StartCoroutine(SimulateMatch());
			asistencia = false;
			chutado = false;
			disparo.gameObject.GetComponent<Rigidbody>().isKinematic = false;
			portero.reset();
		}else{
			goal = false;
			pase = false;
		}
	}
	
	/// <summary>
	/// A pass that may set up a goal counts as a success at once and arms a 2-second timer to
	/// Fallar. A goal in time is handled by LlamarGoal, whose StopAllCoroutines cancels that timer;
	/// otherwise Fallar ends the play with asistencia still true.
	/// </summary>
	public void PaseAsis(){
		StopAllCoroutines();
		StartCoroutine(TiempoHastaFail(2));
		jugadaActiva = false;
		aciertos++;
		pasesJugador += 1;
		asistencia = true;
		GameManager.Instance.GamePersistentData.TotalPases ++;
		//Cambio de estado de disparo de pelota
		disparo.gameObject.GetComponent<Rigidbody>().isKinematic = false;
	}
	
	/// <summary>
	/// Cancels every coroutine, including a pending fail timer, and schedules Pase after the given
	/// delay.
	/// </summary>
	public void LlamarPase(float time){
		StopAllCoroutines();
		StartCoroutine(Pasar(time));
	}
	
	/// <summary>
	/// pase is set before waiting so that a Fallar arriving during the delay leaves the play alone.
	/// </summary>
	IEnumerator Pasar(float time){
		pase = true;
		yield return new WaitForSeconds(time);
		Pase();
	}
	
	/// <summary>
	/// Closes a successful pass: hides any assist message still showing, counts the pass in both
	/// match and saved totals, logs a pass record and restarts the clock after stopping every other
	/// coroutine.
	/// </summary>
	public void Pase(){
		jugadorAnim.SetTrigger("ResetToIdle");
		//Anulación de la animación de la celebración de asistencia
		mensaje.gameObject.SetActive (false);
		if (animateCloth) {
			DeactivateCloth();
		}
		panelPartido.SetActive(true);
		uiShot.HidePanel();
		aciertos++;
		pasesJugador += 1;
		jugadas.Add(new Jugadas(posInicioJugada,false,false,true));
		disparo.ColocarBalonEnCampo(3);
		jugadaActiva = false;
		StopAllCoroutines();
		portero.eventShootFinish(false);
		vueloPortero.finishShoot(false);
		ballTarget.shootFinish(false);
		StartCoroutine(SimulateMatch());
		chutado = false;
		GameManager.Instance.GamePersistentData.TotalPases ++;
		disparo.gameObject.GetComponent<Rigidbody>().isKinematic = false;
		disparo.gameObject.GetComponent<Rigidbody>().isKinematic = false;
		portero.reset();
	}
	
	/// <summary>
	/// Credits the user's goal after the celebration: restores the main camera, logs a goal action
	/// for the user's side, counts it in match and saved totals, stores a goal record and restarts
	/// the clock.
	/// </summary>
	public void Gol(){
		passCelebrationButton.SetActive(false);
		mensaje.GetComponent<ShakeUI>().Stop();
		jugadorAnim.SetBool("correrEntreno",false);
		jugadorMover.StopCoroutinesDeEsteScript();
		jugadorMover.celebracion.gameObject.SetActive(false);
		GameObject.Find("Camera").GetComponentInChildren<Camera>().enabled = true;
		jugadorAnim.SetTrigger("ResetToIdle");
		jugadaActiva = false;
		//Quitar UI Shot
		uiShot.HidePanel();
		if (animateCloth) {
			DeactivateCloth();
		}
		panelPartido.SetActive(true);
		if(jugadorLocal){
			matchActions.AddAction(1, AccionesPartido.ActionTypes.GOAL, tiempo);
		}else{
			matchActions.AddAction(2, AccionesPartido.ActionTypes.GOAL, tiempo);
		}
		aciertos++;
		golesJugador += 1;
		jugadas.Add(new Jugadas(posInicioJugada,false,true,false));
		resultado.text = team1Gol.ToString() + "     " + team2Gol.ToString();
		disparo.ColocarBalonEnCampo(3);
		StopAllCoroutines();
		portero.eventShootFinish(true);
		vueloPortero.finishShoot(true);
		ballTarget.shootFinish(true);
		StartCoroutine(SimulateMatch());
		chutado = false;
		GameManager.Instance.GamePersistentData.TotalGoals ++;
		disparo.gameObject.GetComponent<Rigidbody>().isKinematic = false;
		portero.reset();
	}
	
	/// <summary>
	/// Same close-out as Gol for a teammate's goal after the user's pass. The action log still
	/// records a goal for the user's side, and aciertos is not raised because PaseAsis already
	/// counted this play.
	/// </summary>
	public void Asistencia(){
		passCelebrationButton.SetActive(false);
		jugadorAnim.SetBool("correrEntreno",false);
		jugadorMover.StopCoroutinesDeEsteScript();
		jugadorMover.celebracion.gameObject.SetActive(false);
		GameObject.Find("Camera").GetComponentInChildren<Camera>().enabled = true;
		jugadorAnim.SetTrigger("ResetToIdle");
		jugadaActiva = false;
		//Quitar UI Shot
		uiShot.HidePanel();
		panelPartido.SetActive(true);
		if (animateCloth) {
			DeactivateCloth ();
		}
		if(jugadorLocal){
			matchActions.AddAction(1, AccionesPartido.ActionTypes.GOAL, tiempo);
		}else{
			matchActions.AddAction(2, AccionesPartido.ActionTypes.GOAL, tiempo);
		}
		asistenciasJugador += 1;
		jugadas.Add(new Jugadas(posInicioJugada,true,false,false));
		resultado.text = team1Gol.ToString() + "     " + team2Gol.ToString();
		disparo.ColocarBalonEnCampo(3);
		StopAllCoroutines();
		portero.eventShootFinish(true);
		vueloPortero.finishShoot(true);
		ballTarget.shootFinish(true);
		StartCoroutine(SimulateMatch());
		chutado = false;
		GameManager.Instance.GamePersistentData.TotalAsistencias ++;
		disparo.gameObject.GetComponent<Rigidbody>().isKinematic = false;
		portero.reset();
	}
	
	/// <summary>
	/// Starts the match from the start panel. Outside debug it counts the match, sets the
	/// goalkeeper level from the division (1 gives 2, 2 gives 1, 3 gives 0) and turns the saved
	/// stats into shot and stamina values. Example: Potencia 60 gives fuerza 86, Precision 81 gives
	/// rangoPrecision 2 and Resistencia 90 gives 9 plays.
	/// </summary>
	public void EmpezarPartido(){
		if(AudioManager.Instance.effectBoton != null){
			AudioManager.Instance.PlaySoundEffect(AudioManager.Instance.effectBoton);
		}
		GameManager.Instance.AnalyticsJuegaPartido();
		if(!debug){
			GameManager.Instance.GamePersistentData.TotalPartidos ++;
			if(GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team-1].Division == 1){
				levelPortero.setLevel(2);
			}
			if(GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team-1].Division == 2){
				levelPortero.setLevel(1);			
			}
			if(GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team-1].Division == 3){
				levelPortero.setLevel(0);
			}
			disparo.fuerza = (GameManager.Instance.GamePersistentData.Potencia/3)+66;
			disparo.rangoPrecision = (101-GameManager.Instance.GamePersistentData.Precision)/10;
			resistencia = GameManager.Instance.GamePersistentData.Resistencia/10;
			resistenciaMax = resistencia;
		}else{
			levelPortero.setLevel(0);
			disparo.rangoPrecision = 0;
			disparo.fuerza = 76;
			resistencia = 9;
			resistenciaMax = resistencia;
		}
		panelFlechasStart.SetActive(false);
		// The first clock tick starts here; jugando is set at the end of this method.
		StartCoroutine(SimulateMatch());
		flechasPosesion.SetActive(true);
		con.sfx.PlaySFX (SFXManager.SoundType.BEGIN_MATCH);
		button.SetActive(false);
		if(!debug){
			equipoPosesion.text = GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp-1].Name;
		}
		jugando = true;
	}
	
	/// <summary>
	/// Cycles X1, X2, X3 and back to X1 and saves the choice. It compares exact float values, so
	/// only the three values set in Start and here are recognised; any other matchSpeed leaves
	/// everything unchanged.
	/// </summary>
	public void Velocidad(){
		if(matchSpeed == 0.3f){
			speedShow.text = "X2";
			matchSpeed = 0.2f;
			con.sim.animationSpeed = 2;
			GameManager.Instance.MatchSpeed = 2;
		}
		else if(matchSpeed == 0.2f){
			speedShow.text = "X3";
			matchSpeed = 0.1f;
			con.sim.animationSpeed = 3;
			GameManager.Instance.MatchSpeed = 3;
		}
		else if(matchSpeed == 0.1f){
			speedShow.text = "X1";
			matchSpeed = 0.3f;
			con.sim.animationSpeed = 1;
			GameManager.Instance.MatchSpeed = 1;
		}
	}
	
	public void ResetPartido(){
		if(AudioManager.Instance.effectBoton != null){
			AudioManager.Instance.PlaySoundEffect(AudioManager.Instance.effectBoton);
		}	

		// Without ad-free, cuentaPubli goes 0, 1, 2 and an interstitial shows when it has reached
		// 2, so every third match end shows one.
		if(!GameManager.Instance.GamePersistentData.AddFree){
			if(GameManager.Instance.cuentaPubli >= 2){
				GameManager.Instance.ShowInterstitial();
				GameManager.Instance.cuentaPubli = 0;
			}else{
				GameManager.Instance.cuentaPubli ++;
			}
		}
		// Credits the salary EmpiezaCuenta or EmpiezaCuentaPlus has set.
		GameManager.Instance.GamePersistentData.Coins += sueldoACobrar;
		// The amount is also handed to GameManager, and aftermatch is set, before the main menu
		// loads.
		GameManager.Instance.sueldoACobrar = sueldoACobrar;
		GameManager.Instance.aftermatch = true;
		GameManager.Instance.CargarMainMenu();
	}
	
	void AnimationMensaje(){
		StartCoroutine(AnimacionMensaje());
	}

	/// <summary>
	/// Scales the message along animacionTexto and sets its alpha from animacionTextoRot. The loop
	/// only runs while the scale curve stays above 1, so a curve starting at 1 or below shows no
	/// animation.
	/// </summary>
	IEnumerator AnimacionMensaje(){
		float currentTime = 0;
		float curveAmount = animacionTexto.Evaluate(currentTime);
		float curveRot = animacionTextoRot.Evaluate(currentTime);
		while (curveAmount > 1)
		{
			currentTime += Time.deltaTime * animationSpeed;
			curveAmount = animacionTexto.Evaluate(currentTime);
			curveRot = animacionTextoRot.Evaluate(currentTime);
			mensaje.gameObject.GetComponent<RectTransform>().localScale = new Vector3(curveAmount, curveAmount, curveAmount);
			Color texto = mensaje.color;
			texto.a = curveRot;
			mensaje.color = texto;		
			yield return null;
		}
	}
	
	/// <summary>
	/// Gives other components the cached ball found in Start.
	/// </summary>
	public Pelota GetDisparo(){
		return disparo;
	}
	
	/// <summary>
	/// Lets other scripts stop every coroutine on this component, including the clock and the fail
	/// or pass timers.
	/// </summary>
	public void StopCR(){
		StopAllCoroutines();
	}

    /// <summary>
    /// Fades the cloth simulation in or out; net is only set when animateCloth is true.
    /// </summary>
    public void ActivateCloth() {
        net.SetEnabledFading(true);
    }

    public void DeactivateCloth() {
        net.SetEnabledFading(false);
    }

    /// <summary>
    /// Starts the second arrow diferenciaFlechas seconds after the first so the two loops stay out
    /// of phase.
    /// </summary>
    IEnumerator animacionFlechasStart()
    {
        StartCoroutine(animacionFlecha1());
        yield return new WaitForSeconds(diferenciaFlechas);
        StartCoroutine(animacionFlecha2());

    }

    /// <summary>
    /// Moves, fades and scales the first arrow along three curves over 1/speedMov seconds, then
    /// starts itself again; it only ends when the coroutines are stopped.
    /// </summary>
    IEnumerator animacionFlecha1()
    {
        float currentTime = 0;
        float curveAmountMov = animMov.Evaluate(currentTime);
        float curveAmountColor = animColor.Evaluate(currentTime);
        float curveAmountScale = animScale.Evaluate(currentTime);
        Color color = flecha1.color;
        color.a = curveAmountColor;
        
        while (currentTime < 1)
        {
            currentTime += Time.deltaTime * speedMov;
            curveAmountMov = animMov.Evaluate(currentTime);
            curveAmountColor = animColor.Evaluate(currentTime);
            curveAmountScale = animScale.Evaluate(currentTime);
            flecha1.rectTransform.localPosition = new Vector2(0, curveAmountMov);
            color.a = curveAmountColor;
            flecha1.color = color;
            flecha1.rectTransform.localScale = new Vector3(curveAmountScale, curveAmountScale, curveAmountScale);
            yield return null;
        }
        StartCoroutine(animacionFlecha1());
    }
    IEnumerator animacionFlecha2()
    {
        float currentTime = 0;
        float curveAmountMov = animMov.Evaluate(currentTime);
        float curveAmountColor = animColor.Evaluate(currentTime);
        float curveAmountScale = animScale.Evaluate(currentTime);
        Color color = flecha2.color;
        color.a = curveAmountColor;

        while (currentTime < 1)
        {
            currentTime += Time.deltaTime * speedMov;
            curveAmountMov = animMov.Evaluate(currentTime);
            curveAmountColor = animColor.Evaluate(currentTime);
            curveAmountScale = animScale.Evaluate(currentTime);
            flecha2.rectTransform.localPosition = new Vector2(0, curveAmountMov);
            color.a = curveAmountColor;
            flecha2.color = color;
            flecha2.rectTransform.localScale = new Vector3(curveAmountScale, curveAmountScale, curveAmountScale);
            yield return null;
        }
        StartCoroutine(animacionFlecha2());
    }

    /// <summary>
    /// Asks GameManager to show a rewarded video with the flags true and false.
    /// </summary>
    public void OroX2(){
		GameManager.Instance.ShowRewardedVideo(true, false);
	}
	/// <summary>
	/// Reports an abandoned match only if this object is still active in the hierarchy when the
	/// application quits.
	/// </summary>
	void OnApplicationQuit () {
		if (this.gameObject.activeInHierarchy) GameManager.Instance.AnalyticsPartidoAbandonado();
	}
    
}
