/*
 * Runs the main menu scene. On load it reads the career data held in GameManager's
 * GamePersistentData and either starts a new career with default stats, or rebuilds the player's
 * 3D avatar, name, club, age and flag and chooses the music and the post-match flow. Menu buttons
 * call Show, which shrinks the button row with staggered coroutines and opens one sub-panel half a
 * second later. Atras and AtrasCuandoPlay close the panels, and Atras also brings the buttons
 * back. UpdateValues and UpdateOnlyFoto destroy and rebuild the avatar under posJugadorFoto when
 * appearance or club data change.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class MainMenuManager : MonoBehaviour {

	public PanelClasificacion menuLiga;
	public PanelEntrenar menuEntrenar;
	public PanelEquipo menuEquipo;
	public PanelJugador menuJugador;
	public PanelTienda menuTienda;
	public PanelPartidos menuPartidos;
	/// <summary>
	/// Post-match panel; Awake opens it with Show(false) and DespuesDeMaletinFail with Show(true).
	/// </summary>
	public PanelPostPartido menuPostPratido;
	public PanelInicioJuego panelInicio;
	public FinLiga panelfin;
	public EventosJuego panelEventos;
	public TutorialTienda tutoTienda;

	public TopBar topBar;

	/// <summary>
	/// Hidden after a match and shown again by Atras and UpdateValues.
	/// </summary>
	public GameObject botonPlay;
	/// <summary>
	/// boton1 to boton5 are scaled by the Jugador, Entrenar, Equipo, Tienda and Clasificacion
	/// hide/unhide coroutines respectively, in that staggered order.
	/// </summary>
	public GameObject boton1;
	public GameObject boton2;
	public GameObject boton3;
	public GameObject boton4;
	public GameObject boton5;

	public Image banderaPais;
	/// <summary>
	/// Indexed 0 to 4 by league name in Start and UpdateValues, so it needs at least five entries
	/// in that order.
	/// </summary>
	public Sprite[] banderas;

	/// <summary>
	/// Switched on by ShowRetarded while a sub-panel opens and switched off by Atras when the menu
	/// returns.
	/// </summary>
	public GameObject panelBloqueBotones;
	/// <summary>
	/// Parent of the avatar clone; UpdateValues and UpdateOnlyFoto find the old avatar here by its
	/// clone name.
	/// </summary>
	public Transform posJugadorFoto;
	/// <summary>
	/// Hide coroutines sweep the curve time from 0 up to 1 and UnHide ones from 1 down to 0, so
	/// each ends near the curve's value at the opposite end.
	/// </summary>
	public AnimationCurve animScaleBotones;
	/// <summary>
	/// Each scale animation lasts about 1/speed seconds, so 4 gives roughly 0.25 s; at 0 the time
	/// never advances and the loops never finish.
	/// </summary>
	public float speedScaleBotones;
	/// <summary>
	/// Delay between starting successive button animations; with 0.1 the sixth animation starts 0.5
	/// s after the first.
	/// </summary>
	public float velEntreBotones;

    public Text nombre;
    public Text infoJugador;
    public Text edad;

    public PanelPopUp panelPopUp;
    public PopUpOferta popOferta;
    public PopUptraspasos popUpTraspasos;

	public AudioClip musicaMain;
	public AudioClip musicaPrePartido;
	public AudioClip musicaPostPartido;

	/// <summary>
	/// Unity names the instance "futbolista_rigged(Clone)" only if the prefab is called
	/// futbolista_rigged, and the rebuild methods depend on that name to remove the old avatar.
	/// </summary>
	public GameObject cuerpoPrefab;

	void Awake() {
		// On a new career this whole block is skipped, so no avatar is built and no music starts
		// here. Start then fills in the starting stats. A career saved before a club was picked
		// (Team still 0) counts as new, so character creation runs again.
		if(Singleton<GameManager>.Instance.GamePersistentData.Iniciado == true && Singleton<GameManager>.Instance.GamePersistentData.Team > 0) {
			// On a career that already exists, character creation is skipped.
			panelInicio.gameObject.SetActive(false);
			if(Singleton<GameManager>.Instance.GamePersistentData.Cuerpo != null) {
				// The avatar is built only when saved body data exists; otherwise the photo slot
				// stays empty.
				GameObject tempCuerpo = Instantiate(cuerpoPrefab, posJugadorFoto.position, posJugadorFoto.rotation, posJugadorFoto);

				// Movement is switched off so the menu avatar stays put under posJugadorFoto.
				if (tempCuerpo.GetComponent<JugadorMover> ()) {
					tempCuerpo.GetComponent<JugadorMover> ().enabled=false;
				}
				// Material 0 of the body mesh takes the skin texture, material 1 the kit and
				// material 2 the boots, all loaded from Resources by the saved names.
				tempCuerpo.transform.FindChild("futbolista").GetComponent<Renderer>().materials[0].mainTexture = Resources.Load<Texture>("Pieles/"+Singleton<GameManager>.Instance.GamePersistentData.Textura);
				// Each bone name in this chain must match the prefab exactly; a missing one makes
				// FindChild return null and the chained call throws.
				tempCuerpo.transform.FindChild("mixamorig:Hips").FindChild("mixamorig:Spine").FindChild("mixamorig:Spine1").FindChild ("mixamorig:Spine2").FindChild ("mixamorig:Neck").FindChild ("mixamorig:Head").FindChild ("cabeza").GetComponent<Renderer> ().material.mainTexture = Resources.Load<Texture> ("Pieles/" + Singleton<GameManager>.Instance.GamePersistentData.Textura);
				tempCuerpo.transform.FindChild("futbolista").GetComponent<Renderer>().materials[2].mainTexture = Resources.Load<Texture>("Botas/"+Singleton<GameManager>.Instance.GamePersistentData.Botas);
                // The hair is attached to the head-top bone so it follows the head.
                Transform tempPelo = tempCuerpo.transform.FindChild ("mixamorig:Hips").FindChild ("mixamorig:Spine").FindChild ("mixamorig:Spine1").FindChild ("mixamorig:Spine2").FindChild ("mixamorig:Neck").FindChild ("mixamorig:Head").FindChild ("mixamorig:HeadTop_End").transform;
                // A saved hair index that loads nothing is reset to 1 before instantiating, so the
                // following Instantiate gets a real prefab.
                if (!Singleton<GameManager>.Instance.LoadPelo(Singleton<GameManager>.Instance.GamePersistentData.PeloIndex))
                    Singleton<GameManager>.Instance.GamePersistentData.PeloIndex = 1;
				GameObject tempPeloPosi = Instantiate(Singleton<GameManager>.Instance.LoadPelo(Singleton<GameManager>.Instance.GamePersistentData.PeloIndex), posJugadorFoto.position, posJugadorFoto.rotation, posJugadorFoto);
				// Setting transform.parent keeps the world position given at instantiation
				// (posJugadorFoto), and the hair then moves with the bone.
				tempPeloPosi.transform.parent = tempPelo;
				tempPeloPosi.GetComponentInChildren<Renderer>().material.color = Singleton<GameManager>.Instance.GamePersistentData.Color;
			    // Every kit whose name equals the club's home-kit name overwrites material 1, so
			    // the last match wins; with no match the prefab's own kit remains.
			    for (int i = 0; i < Singleton<GameManager>.Instance.equipaciones.Length; i++) {
			        // Team is 1-based, so Team 3 reads ligaJugador[2].
			        if (Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team - 1].EquipLocal) {
                        tempCuerpo.transform.FindChild("futbolista").GetComponent<Renderer>().materials[1].SetTexture("_MainTex", Singleton<GameManager>.Instance.equipaciones[i].equipacion);
			        }
			    }
			}

			// A return from a match shows the top bar's after-match state and keeps the button row
			// hidden.
			if (Singleton<GameManager>.Instance.aftermatch == true) {
				topBar.FuncionAfterMatch();
				if(musicaMain!=null) {
					Singleton<AudioManager>.Instance.PlayMusic(musicaPostPartido);
					Singleton<AudioManager>.Instance.MusicVolume = 1;
				}
				// After a failed maletin event the events panel runs first and aftermatch stays
				// true until DespuesDeMaletinFail clears it.
				if (Singleton<GameManager>.Instance.maletinFail) {
					botonPlay.SetActive (false);
					panelEventos.PostEventMaletin ();
				}
				else {
					menuPostPratido.Show (false);
					botonPlay.SetActive (false);
					// Cleared here so that reloading the menu does not replay the post-match flow.
					Singleton<GameManager> .Instance.aftermatch = false;
				}

			}
            else {
                // On a normal entry the buttons scale in, starting with the photo panel.
                StartCoroutine(UnHideButonsNew());
				if(musicaMain!=null) {
					Singleton<AudioManager>.Instance.PlayMusic(musicaMain);
					Singleton<AudioManager>.Instance.MusicVolume = 1;
				}
			}
			// All three training flags are reset on every load of an existing career.
			if (Singleton<GameManager>.Instance.entrPotencia || Singleton<GameManager>.Instance.entrPrecision || Singleton<GameManager>.Instance.entrResistencia) {
				Singleton<GameManager>.Instance.entrPotencia = false;
				Singleton<GameManager>.Instance.entrPrecision = false;
				Singleton<GameManager>.Instance.entrResistencia = false;
			}


			// Past matchday 30 no fixtures are set; Atras shows the standings and end panel for
			// that case.
			if (Singleton<GameManager>.Instance.GamePersistentData.Jornada >30) {
            
            } else menuPartidos.SetTeams (Singleton<GameManager>.Instance.GamePersistentData.Jornada);

        }
        else {
        }
    }

	/// <summary>
	/// Ends the maletin path started in Awake by opening the post-match panel and clearing
	/// aftermatch.
	/// </summary>
	public void DespuesDeMaletinFail(){
		menuPostPratido.Show (true);
		Singleton<GameManager> .Instance.aftermatch = false;
	}
    /// <summary>
    /// Start runs after this object's Awake, so on a new career the default stats are written after
    /// Awake has skipped the avatar build.
    /// </summary>
    void Start() {

	    // Iniciado is set true below, but while Team is under 1 this branch is taken again on
	    // every load and the defaults overwrite any progress.
	    if (!Singleton<GameManager>.Instance.GamePersistentData.Iniciado || Singleton<GameManager>.Instance.GamePersistentData.Team < 1) {
	        Singleton<GameManager>.Instance.GamePersistentData.Edad = 18;
	        Singleton<GameManager>.Instance.GamePersistentData.Stamina = 15;
	        Singleton<GameManager>.Instance.GamePersistentData.Diamantes = 0;
	        Singleton<GameManager>.Instance.GamePersistentData.Coins = 0;
	        Singleton<GameManager>.Instance.GamePersistentData.Potencia = 30;
	        Singleton<GameManager>.Instance.GamePersistentData.Precision = 30;
	        Singleton<GameManager>.Instance.GamePersistentData.Resistencia = 30;
	        Singleton<GameManager>.Instance.GamePersistentData.Entrenador = 30f;
	        Singleton<GameManager>.Instance.GamePersistentData.Aficion = 30f;
	        Singleton<GameManager>.Instance.GamePersistentData.Jornada = 1;
	        Singleton<GameManager>.Instance.GamePersistentData.Iniciado = true;
	        Singleton<GameManager>.Instance.GamePersistentData.ExtraExtra = false;
	        Singleton<GameManager>.Instance.GamePersistentData.NotificationReward = false;
        }
        else {
            // A null saved name shows "Default".
            if (Singleton<GameManager>.Instance.GamePersistentData.Nombre != null)
                nombre.text = Singleton<GameManager>.Instance.GamePersistentData.Nombre.ToUpper();
            else nombre.text = "Default";
            infoJugador.text = Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team - 1].Name.ToUpper();
            // The localized age label is uppercased and the age appended with no separator, so age
            // 18 gives the label text followed directly by "18".
            edad.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Menu.Player.Edad").ToUpper() + Singleton<GameManager>.Instance.GamePersistentData.Edad.ToString();
            // A league name matching none of the cases leaves the flag sprite as it was.
            switch (Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team - 1].LeagueName) {
                case "Alemania":
                    banderaPais.sprite = banderas[0];
                    break;
                case "Francia":
                    banderaPais.sprite = banderas[1];
                    break;
                case "Inglaterra":
                    banderaPais.sprite = banderas[2];
                    break;
                case "Italia":
                    banderaPais.sprite = banderas[3];
                    break;
                case "España":
                    banderaPais.sprite = banderas[4];
                    break;
            }


			// When the reward notification flag is set, pop-up 4 is shown.
			if(Singleton<GameManager>.Instance.GamePersistentData.NotificationReward==true) 
				panelPopUp.Show (4);
        }
		// Analytics and a save run on every Start, so a new career's defaults are written to
		// storage immediately.
		Singleton<GameManager>.Instance.AnalyticsMainMenu();
		Singleton<GameManager>.Instance.SaveData();
    }

    /// <summary>
    /// Rebuilds the avatar, refreshes the name, club, age and flag, shows the buttons, top bar and
    /// play button, saves, and then sets fixtures for the current matchday.
    /// </summary>
    public void UpdateValues() {

		// FindChild returns the first matching child, and Destroy takes effect at the end of the
		// frame, so the old clone still exists alongside the new one until then.
		if (posJugadorFoto.FindChild ("futbolista_rigged(Clone)") != null) {
			Destroy (posJugadorFoto.FindChild ("futbolista_rigged(Clone)").gameObject);
		}

		GameObject tempCuerpo = Instantiate (cuerpoPrefab, posJugadorFoto.position, posJugadorFoto.rotation, posJugadorFoto);
		tempCuerpo.transform.FindChild ("futbolista").GetComponent<Renderer> ().materials [0].mainTexture = Resources.Load<Texture> ("Pieles/" + Singleton<GameManager>.Instance.GamePersistentData.Textura);
		tempCuerpo.transform.FindChild ("mixamorig:Hips").FindChild ("mixamorig:Spine").FindChild ("mixamorig:Spine1")
			.FindChild ("mixamorig:Spine2").FindChild ("mixamorig:Neck").FindChild ("mixamorig:Head").FindChild ("cabeza").GetComponent<Renderer> ().material.mainTexture = Resources.Load<Texture> ("Pieles/" + Singleton<GameManager>.Instance.GamePersistentData.Textura);
		tempCuerpo.transform.FindChild ("futbolista").GetComponent<Renderer> ().materials [2].mainTexture = Resources.Load<Texture> ("Botas/" + Singleton<GameManager>.Instance.GamePersistentData.Botas);
		Transform tempPelo = tempCuerpo.transform.FindChild ("mixamorig:Hips").FindChild ("mixamorig:Spine").FindChild ("mixamorig:Spine1").FindChild ("mixamorig:Spine2").FindChild ("mixamorig:Neck").FindChild ("mixamorig:Head").FindChild ("mixamorig:HeadTop_End").transform;
		// The hair prefab comes straight from the saved index here.
		GameObject tempPeloPosi = Instantiate (Singleton<GameManager>.Instance.LoadPelo (Singleton<GameManager>.Instance.GamePersistentData.PeloIndex), posJugadorFoto.position, posJugadorFoto.rotation, posJugadorFoto);
		tempPeloPosi.transform.parent = tempPelo;
		tempPeloPosi.GetComponentInChildren<Renderer> ().material.color = Singleton<GameManager>.Instance.GamePersistentData.Color;
		for (int i = 0; i < Singleton<GameManager>.Instance.equipaciones.Length; i++) {
			if (Singleton<GameManager>.Instance.equipaciones [i].name == Singleton<GameManager>.Instance.ligaJugador [Singleton<GameManager>.Instance.GamePersistentData.Team - 1].EquipLocal) {
				tempCuerpo.transform.FindChild ("futbolista").GetComponent<Renderer> ().materials [1].SetTexture ("_MainTex", Singleton<GameManager>.Instance.equipaciones [i].equipacion);
			}
		}

		if (Singleton<GameManager>.Instance.GamePersistentData.Nombre != null) {
			nombre.text = Singleton<GameManager>.Instance.GamePersistentData.Nombre.ToUpper ();
		} else
			nombre.text = "Default";
		infoJugador.text = Singleton<GameManager>.Instance.ligaJugador [Singleton<GameManager>.Instance.GamePersistentData.Team - 1].Name.ToUpper ();
		edad.text = Localization.GetString (Singleton<GameManager>.Instance.GameLanguage, "Menu.Player.Edad").ToUpper () + Singleton<GameManager>.Instance.GamePersistentData.Edad.ToString ();
		switch (Singleton<GameManager>.Instance.ligaJugador [Singleton<GameManager>.Instance.GamePersistentData.Team - 1].LeagueName) {
		case "Alemania":
			banderaPais.sprite = banderas [0];
			break;
		case "Francia":
			banderaPais.sprite = banderas [1];
			break;
		case "Inglaterra":
			banderaPais.sprite = banderas [2];
			break;
		case "Italia":
			banderaPais.sprite = banderas [3];
			break;
		case "España":
			banderaPais.sprite = banderas [4];
			break;
		}
		// Buttons scale in from the start, which assumes they were hidden by an earlier Show.
		MostrarBotones ();
		topBar.gameObject.SetActive (true);
		botonPlay.SetActive (true);
		// The save happens before fixtures are rebuilt, so only the career data changed by the
		// caller is persisted here.
		Singleton<GameManager> .Instance.SaveData ();
        menuPartidos.SetTeams(Singleton<GameManager>.Instance.GamePersistentData.Jornada);
    }

	/// <summary>
	/// Same avatar rebuild as UpdateValues, leaving the texts, buttons and saved data untouched.
	/// </summary>
	public void UpdateOnlyFoto(){

		if (posJugadorFoto.FindChild ("futbolista_rigged(Clone)") != null) {
			Destroy (posJugadorFoto.FindChild ("futbolista_rigged(Clone)").gameObject);
		}

		GameObject tempCuerpo = Instantiate (cuerpoPrefab, posJugadorFoto.position, posJugadorFoto.rotation, posJugadorFoto);
		tempCuerpo.transform.FindChild ("futbolista").GetComponent<Renderer> ().materials [0].mainTexture = Resources.Load<Texture> ("Pieles/" + Singleton<GameManager>.Instance.GamePersistentData.Textura);
		tempCuerpo.transform.FindChild ("mixamorig:Hips").FindChild ("mixamorig:Spine").FindChild ("mixamorig:Spine1")
			.FindChild ("mixamorig:Spine2").FindChild ("mixamorig:Neck").FindChild ("mixamorig:Head").FindChild ("cabeza").GetComponent<Renderer> ().material.mainTexture = Resources.Load<Texture> ("Pieles/" + Singleton<GameManager>.Instance.GamePersistentData.Textura);
		tempCuerpo.transform.FindChild ("futbolista").GetComponent<Renderer> ().materials [2].mainTexture = Resources.Load<Texture> ("Botas/" + Singleton<GameManager>.Instance.GamePersistentData.Botas);
		Transform tempPelo = tempCuerpo.transform.FindChild ("mixamorig:Hips").FindChild ("mixamorig:Spine").FindChild ("mixamorig:Spine1").FindChild ("mixamorig:Spine2").FindChild ("mixamorig:Neck").FindChild ("mixamorig:Head").FindChild ("mixamorig:HeadTop_End").transform;
		GameObject tempPeloPosi = Instantiate (Singleton<GameManager>.Instance.LoadPelo (Singleton<GameManager>.Instance.GamePersistentData.PeloIndex), posJugadorFoto.position, posJugadorFoto.rotation, posJugadorFoto);
		tempPeloPosi.transform.parent = tempPelo;
		tempPeloPosi.GetComponentInChildren<Renderer> ().material.color = Singleton<GameManager>.Instance.GamePersistentData.Color;
		for (int i = 0; i < Singleton<GameManager>.Instance.equipaciones.Length; i++) {
			if (Singleton<GameManager>.Instance.equipaciones [i].name == Singleton<GameManager>.Instance.ligaJugador [Singleton<GameManager>.Instance.GamePersistentData.Team - 1].EquipLocal) {
				tempCuerpo.transform.FindChild ("futbolista").GetComponent<Renderer> ().materials [1].SetTexture ("_MainTex", Singleton<GameManager>.Instance.equipaciones [i].equipacion);
			}
		}

	}


	void Update(){



	}

	/// <summary>
	/// Back button, handled innermost first: the equip sub-panel of the player menu, then the
	/// shop's sub-panels, then any open menu panel.
	/// </summary>
	public void Atras() {

		if(Singleton<AudioManager>.Instance.effectAtras!=null) {
			Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectAtras);
		}

		// The equip panel inside the player menu closes by itself, and the menu stays open.
		if (menuJugador.panelEquip.gameObject.activeInHierarchy) {
			menuJugador.panelEquip.Close ();
		} else if (menuJugador.gameObject.activeInHierarchy ||
			menuEntrenar.gameObject.activeInHierarchy ||
			menuEquipo.gameObject.activeInHierarchy ||
			menuTienda.gameObject.activeInHierarchy ||
			menuLiga.gameObject.activeInHierarchy || 
			menuPartidos.gameObject.activeInHierarchy ||
			menuPostPratido.gameObject.activeInHierarchy) {
			// Inside the shop, backing out of a sub-panel only animates back to the shop's own
			// root.
			if (menuTienda.panelEquipamiento.activeInHierarchy || menuTienda.panelBebidas.activeInHierarchy  || menuTienda.panelLujo.activeInHierarchy || menuTienda.panelDineroReal.activeInHierarchy ) {
				menuTienda.AnimarAtrasTienda ();
			}
			else {
				// Main music is restored only when leaving the fixtures or the shop, since those
				// panels may have changed it.
				if (menuPartidos.isActiveAndEnabled || menuTienda.isActiveAndEnabled) {
					if(musicaMain!=null) {
						Singleton<AudioManager>.Instance.PlayMusic(musicaMain,1.5f);
					}
				}
				// Input is unblocked and the buttons animate back in while every panel is hidden.
				panelBloqueBotones.SetActive(false);
				StartCoroutine(UnHideButonsNew());
				menuLiga.gameObject.SetActive (false);
				menuEntrenar.gameObject.SetActive (false);
				menuEquipo.gameObject.SetActive (false);
				menuJugador.Hide ();
				menuTienda.gameObject.SetActive (false);
				menuPartidos.gameObject.SetActive (false);
				// Reset so the fixtures panel treats its next opening as a fresh one.
				menuPartidos.panelShowed = false;
				menuPostPratido.gameObject.SetActive (false);
				botonPlay.SetActive (true);
			}
            //Añadimos el caso en que llegues al final de la liga y le des a atras
		    if (Singleton<GameManager>.Instance.GamePersistentData.Jornada > 30 && !menuTienda.gameObject.activeInHierarchy) {
                menuLiga.Show();                                    //Necesario mostrar clasificacion
		        panelfin.Show();
		    }
        }
		else { //Aqui entra solo si le das atras desde el desafia
		}
	}

    /// <summary>
    /// Hides every panel at once, with no sound, no button animation and no change to
    /// panelBloqueBotones; the shop's movement is undone before it is deactivated.
    /// </summary>
    public void AtrasCuandoPlay() {
		menuLiga.gameObject.SetActive (false);
		menuEntrenar.gameObject.SetActive (false);
		menuEquipo.gameObject.SetActive (false);
		menuJugador.Hide ();
		menuTienda.DeshacerMovimientoTienda ();
		menuTienda.gameObject.SetActive (false);
		menuPartidos.gameObject.SetActive (false);
		menuPartidos.panelShowed = false;	
		menuPostPratido.gameObject.SetActive (false);
	}

    //función para esconder los botones del Menú
    public void EsconderBotonesNew() {

		// Starts the staggered shrink without blocking input or opening a panel.
		StartCoroutine(HideButonsNew());
    }

	/// <summary>
	/// Starts one scale animation every velEntreBotones seconds: photo at 0, then boton1 to boton5,
	/// the last at 5 × delay. Each animation runs as its own coroutine, so they overlap.
	/// </summary>
	IEnumerator HideButonsNew() {

		StartCoroutine (HideFoto ());
		yield return new WaitForSeconds (velEntreBotones);
		StartCoroutine (HideJugador ());
		yield return new WaitForSeconds (velEntreBotones);
		StartCoroutine (HideEntrenar ());
		yield return new WaitForSeconds (velEntreBotones);
		StartCoroutine (HideEquipo ());
		yield return new WaitForSeconds (velEntreBotones);
		StartCoroutine (HideTienda ());
		yield return new WaitForSeconds (velEntreBotones);
		StartCoroutine (HideClasificacion ());
    }

    /// <summary>
    /// Looks up PanelArriba/PanelFoto by name on every frame, so that path must exist under this
    /// object. Time grows by deltaTime × speed, so at 60 fps with speed 2 it takes about 30 frames.
    /// </summary>
    IEnumerator HideFoto() {

		float currentTime = 0;
		float curveAmount = animScaleBotones.Evaluate (currentTime);

		transform.FindChild ("PanelArriba").FindChild ("PanelFoto").transform.localScale = new Vector3 (curveAmount, curveAmount, curveAmount);
		while (currentTime<1) {
			currentTime += Time.deltaTime * speedScaleBotones;
			curveAmount = animScaleBotones.Evaluate (currentTime);
			transform.FindChild ("PanelArriba").FindChild ("PanelFoto").transform.localScale = new Vector3 (curveAmount, curveAmount, curveAmount);
			yield return null;
		}
		// One extra frame passes after the loop before the coroutine ends.
		yield return null;
	}

	/// <summary>
	/// Same curve sweep as HideFoto, applied to boton1's local scale on all three axes.
	/// </summary>
	IEnumerator HideJugador() {

		float currentTime = 0;
		float curveAmount = animScaleBotones.Evaluate (currentTime);
		boton1.transform.localScale = new Vector3 (curveAmount, curveAmount, curveAmount);
		while (currentTime<1) {
			currentTime += Time.deltaTime * speedScaleBotones;
			curveAmount = animScaleBotones.Evaluate (currentTime);
			boton1.transform.localScale = new Vector3 (curveAmount, curveAmount, curveAmount);
			yield return null;
		}
		yield return null;
	}

	/// <summary>
	/// Same sweep on boton2.
	/// </summary>
	IEnumerator HideEntrenar() {

		float currentTime = 0;
		float curveAmount = animScaleBotones.Evaluate (currentTime);
		boton2.transform.localScale = new Vector3 (curveAmount, curveAmount, curveAmount);
		while (currentTime<1) {
			currentTime += Time.deltaTime * speedScaleBotones;
			curveAmount = animScaleBotones.Evaluate (currentTime);
			boton2.transform.localScale = new Vector3 (curveAmount, curveAmount, curveAmount);
			yield return null;
		}
		yield return null;
	}

	/// <summary>
	/// Same sweep on boton3.
	/// </summary>
	IEnumerator HideEquipo() {

		float currentTime = 0;
		float curveAmount = animScaleBotones.Evaluate (currentTime);
		boton3.transform.localScale = new Vector3 (curveAmount, curveAmount, curveAmount);
		while (currentTime<1) {
			currentTime += Time.deltaTime * speedScaleBotones;
			curveAmount = animScaleBotones.Evaluate (currentTime);
			boton3.transform.localScale = new Vector3 (curveAmount, curveAmount, curveAmount);
			yield return null;
		}
		yield return null;
	}

	/// <summary>
	/// Same sweep on boton4.
	/// </summary>
	IEnumerator HideTienda() {

		float currentTime = 0;
		float curveAmount = animScaleBotones.Evaluate (currentTime);
		boton4.transform.localScale = new Vector3 (curveAmount, curveAmount, curveAmount);
		while (currentTime<1) {
			currentTime += Time.deltaTime * speedScaleBotones;
			curveAmount = animScaleBotones.Evaluate (currentTime);
			boton4.transform.localScale = new Vector3 (curveAmount, curveAmount, curveAmount);
			yield return null;
		}
		yield return null;
	}

	/// <summary>
	/// Same sweep on boton5, the last one started by HideButonsNew.
	/// </summary>
	IEnumerator HideClasificacion() {

		float currentTime = 0;
		float curveAmount = animScaleBotones.Evaluate (currentTime);
		boton5.transform.localScale = new Vector3 (curveAmount, curveAmount, curveAmount);
		while (currentTime<1) {
			currentTime += Time.deltaTime * speedScaleBotones;
			curveAmount = animScaleBotones.Evaluate (currentTime);
			boton5.transform.localScale = new Vector3 (curveAmount, curveAmount, curveAmount);
			yield return null;
		}
		yield return null;
	}
    /// <summary>
    /// Mirror of HideButonsNew with the same order and delay, running the curve backwards.
    /// </summary>
    IEnumerator UnHideButonsNew() {

		StartCoroutine (UnHideFoto ());
		yield return new WaitForSeconds (velEntreBotones);
		StartCoroutine (UnHideJugador ());
		yield return new WaitForSeconds (velEntreBotones);
		StartCoroutine (UnHideEntrenar ());
		yield return new WaitForSeconds (velEntreBotones);
		StartCoroutine (UnHideEquipo ());
		yield return new WaitForSeconds (velEntreBotones);
		StartCoroutine (UnHideTienda ());
		yield return new WaitForSeconds (velEntreBotones);
		StartCoroutine (UnHideClasificacion ());
    }

	/// <summary>
	/// Time starts at 1 and stops once it reaches 0 or below, so the last scale is the curve's
	/// value at or just under 0.
	/// </summary>
	IEnumerator UnHideFoto() {

		float currentTime = 1;
		float curveAmount = animScaleBotones.Evaluate (currentTime);

		transform.FindChild ("PanelArriba").FindChild ("PanelFoto").transform.localScale = new Vector3 (curveAmount, curveAmount, curveAmount);

		while (currentTime>0) {
			currentTime -= Time.deltaTime*speedScaleBotones;
			curveAmount = animScaleBotones.Evaluate (currentTime);
			transform.FindChild ("PanelArriba").FindChild ("PanelFoto").transform.localScale = new Vector3 (curveAmount, curveAmount, curveAmount);
			yield return null;
		}
		yield return null;
	}

	/// <summary>
	/// Reverse sweep on boton1; the other UnHide coroutines repeat this on boton2 to boton5.
	/// </summary>
	IEnumerator UnHideJugador() {

		float currentTime = 1;
		float curveAmount = animScaleBotones.Evaluate (currentTime);

		boton1.transform.localScale = new Vector3 (curveAmount, curveAmount, curveAmount);

		while (currentTime>0) {

			currentTime -= Time.deltaTime*speedScaleBotones;
			curveAmount = animScaleBotones.Evaluate (currentTime);
			boton1.transform.localScale = new Vector3 (curveAmount, curveAmount, curveAmount);
			yield return null;
		}
		yield return null;
	}

	IEnumerator UnHideEntrenar() {

		float currentTime = 1;
		float curveAmount = animScaleBotones.Evaluate (currentTime);

		boton2.transform.localScale = new Vector3 (curveAmount, curveAmount, curveAmount);

		while (currentTime>0) {

			currentTime -= Time.deltaTime*speedScaleBotones;
			curveAmount = animScaleBotones.Evaluate (currentTime);
			boton2.transform.localScale = new Vector3 (curveAmount, curveAmount, curveAmount);
			yield return null;
		}
		yield return null;
	}

	IEnumerator UnHideEquipo() {

		float currentTime = 1;
		float curveAmount = animScaleBotones.Evaluate (currentTime);

		boton3.transform.localScale = new Vector3 (curveAmount, curveAmount, curveAmount);

		while (currentTime>0) {

			currentTime -= Time.deltaTime*speedScaleBotones;
			curveAmount = animScaleBotones.Evaluate (currentTime);
			boton3.transform.localScale = new Vector3 (curveAmount, curveAmount, curveAmount);
			yield return null;
		}
		yield return null;
	}

	IEnumerator UnHideTienda() {

		float currentTime = 1;
		float curveAmount = animScaleBotones.Evaluate (currentTime);

		boton4.transform.localScale = new Vector3 (curveAmount, curveAmount, curveAmount);

		while (currentTime>0) {

			currentTime -= Time.deltaTime*speedScaleBotones;
			curveAmount = animScaleBotones.Evaluate (currentTime);
			boton4.transform.localScale = new Vector3 (curveAmount, curveAmount, curveAmount);
			yield return null;
		}
		yield return null;
	}

	IEnumerator UnHideClasificacion() {

		float currentTime = 1;
		float curveAmount = animScaleBotones.Evaluate (currentTime);

		boton5.transform.localScale = new Vector3 (curveAmount, curveAmount, curveAmount);

		while (currentTime>0) {

			currentTime -= Time.deltaTime*speedScaleBotones;
			curveAmount = animScaleBotones.Evaluate (currentTime);
			boton5.transform.localScale = new Vector3 (curveAmount, curveAmount, curveAmount);
			yield return null;
		}
		yield return null;
	}

	/// <summary>
	/// Public entry for animating the buttons back in, used by UpdateValues.
	/// </summary>
	public void MostrarBotones(){

		StartCoroutine(UnHideButonsNew());
	}

    //menu 1: jugador
    //menu 2: entrenar
    //menu 3: equipo
    //menu 4: tienda
    //Desde aquí ya prepara las transiciones a los distintos paneles.
    public void Show(int menu) {

		// Menu 5 opens the standings; any other number only hides the buttons and blocks input.
		StartCoroutine(ShowRetarded(menu));
    }

	/// <summary>
	/// Plays the click sound, starts the button shrink and blocks input, then waits 0.5 s of scaled
	/// time. With a 0.1 delay, the last button only starts shrinking as the panel opens.
	/// </summary>
	IEnumerator ShowRetarded(int menu) {
		if (Singleton<AudioManager>.Instance.effectBoton != null) {
			Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectBoton);
		}
		StartCoroutine(HideButonsNew());
		panelBloqueBotones.SetActive(true);

		yield return new WaitForSeconds(0.5f);

		switch (menu) {
		case 1:
			menuJugador.Show();
			break;
		case 2:
			menuEntrenar.Show();
			break;
		case 3:
			menuEquipo.Show();
			break;
		case 4:
			// The shop position is reset before it is shown from the main menu.
			menuTienda.ResetPos();
			menuTienda.ShowDesdeMainMenu();
			break;
		case 5:
			menuLiga.Show();
			break;
		}
	}

    void OnApplicationQuit() {
        // Sends the exit analytics event when the application quits.
        Singleton<GameManager>.Instance.AnalyticsSalirJuego();
    }
}
