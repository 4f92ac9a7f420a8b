/*
 * Runs the three training modes selected by GameManager flags: power shots against a goalkeeper,
 * precision passes with teammates, and a sprint driven by tapping. Awake dresses the player model
 * from saved data and sets ball strength and accuracy. Start lays out the HUD and the field for
 * the active mode. Empezar hides the start panel, places the ball, and either enables shot
 * gestures or runs the countdown. Chutado, Gol and Pase update counters, Respawn resets the field
 * between the five attempts, and FixedUpdate times and brakes the sprint.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

public class EntrenosManager : MonoBehaviour 
{
	public bool debug;
	public GameObject campo1, campo2, campo3;
	public GameObject panelStart;
	public GameObject botonTapTap;
	public GameObject player;
	public float speed;
	public int goles;
	public int pases;
	public int cuenta;
	public float tiempo;
	public Text reloj, marca, cuentaAtras;
	public bool start;
	public GameObject cam;
	public bool goal;
	public Transform posCuerpo;
	public Transform posHuesoPelo;
	GameObject pelo,cuerpo;
	public Text title, descripcion;
	public GameObject iconojugador, iconojugadorCarrera;
	public GameObject[] iconocompaneros;
	public GameObject meta;
	public GameObject cuentaAciertos, cuentaIntentos;
	public Sprite spritePases, spriteCrono;
	public PelotaEntreno pelota;
	public PanelFinEntrenamiento fin;
	public GoalKeeper portero;
	public ColocarAtacantesEntreno companeros;
	public GameObject futbolista;
	public GameObject cuerpoPrefab;
    
    /// <summary>
    /// Plays the button sound if one is assigned, shows an interstitial unless AddFree is set, then
    /// loads the main menu.
    /// </summary>
    public void BotonFin()
    {
        if (AudioManager.Instance.effectBoton != null)
            AudioManager.Instance.PlaySoundEffect(AudioManager.Instance.effectBoton);
        
        if(!GameManager.Instance.GamePersistentData.AddFree)
            GameManager.Instance.ShowInterstitial();
        
        GameManager.Instance.CargarMainMenu();
    }

	void Awake()
    {
		// In debug, power mode is forced on regardless of the menu choice.
		if(debug) GameManager.Instance.entrPotencia = true;
		goal = false;
		AudioManager.Instance.StopMusic();
		
		cuentaAtras.gameObject.SetActive(false);
		botonTapTap.SetActive(false);
		
		// Example: Potencia 50 gives fuerza 80. Precision 91 gives rangoPrecision 10/10 = 1, while
		// Precision 1 gives 10.
		pelota.fuerza = GameManager.Instance.GamePersistentData.Potencia + 30;
		pelota.rangoPrecision = (101 - GameManager.Instance.GamePersistentData.Precision) / 10; //Mayor precision = menor rango
        
        // Body material slot 0 takes the skin texture, slot 1 the kit and slot 2 the boots; the
        // head mesh gets the same skin texture.
        futbolista.transform.FindChild("futbolista").GetComponent<Renderer>().materials[0].mainTexture = Resources.Load("Pieles/" + GameManager.Instance.GamePersistentData.Textura.ToString(), typeof(Texture)) as Texture;

        futbolista.transform.FindChild("mixamorig:Hips").FindChild("mixamorig:Spine")
            .FindChild("mixamorig:Spine1").FindChild("mixamorig:Spine2").FindChild("mixamorig:Neck")
            .FindChild("mixamorig:Head").FindChild("cabeza").GetComponent<Renderer>().material.mainTexture =
            Resources.Load("Pieles/" + GameManager.Instance.GamePersistentData.Textura.ToString(), typeof(Texture)) as
                Texture;

        futbolista.transform.FindChild("futbolista").GetComponent<Renderer>().materials[2].mainTexture = Resources.Load("Botas/" + GameManager.Instance.GamePersistentData.Botas.ToString(), typeof(Texture)) as Texture;

		// The hair is created at posCuerpo, then reparented to the HeadTop_End bone so it follows
		// the animated head.
		pelo = Instantiate(GameManager.Instance.LoadPelo(GameManager.Instance.GamePersistentData.PeloIndex),posCuerpo.position,posCuerpo.rotation,posCuerpo);
		posHuesoPelo = futbolista.transform.FindChild("mixamorig:Hips").FindChild("mixamorig:Spine").FindChild("mixamorig:Spine1").FindChild("mixamorig:Spine2").FindChild("mixamorig:Neck").FindChild("mixamorig:Head").FindChild("mixamorig:HeadTop_End");
		pelo.transform.parent = posHuesoPelo;
		
		pelo.GetComponentInChildren<Renderer>().material.color = GameManager.Instance.GamePersistentData.Color;

		//Cambiamos la textura de la equipacion
		for(int i = 0; i < GameManager.Instance.equipaciones.Length; i++)
		{
			// Team is 1-based, hence Team - 1. The matching kit goes to the player and every
			// teammate; with no break, a later entry of the same name overwrites an earlier one.
			if(GameManager.Instance.equipaciones[i].name == GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].EquipLocal)
			{
				futbolista.transform.FindChild("futbolista").GetComponent<Renderer>().materials[1].mainTexture = GameManager.Instance.equipaciones[i].equipacion;

				for(int j = 0; j < companeros.companeros.Length; j++)
				{
					companeros.companeros[j].transform.FindChild("futbolista_rigged").FindChild("futbolista").GetComponent<Renderer>().materials[1].mainTexture = GameManager.Instance.equipaciones[i].equipacion;
				}
			}
		}
        
        //Cambiamos el dorsal de la espalda
        if (GameManager.Instance.GamePersistentData.DorsalIzquierda <= 9)
        {
            futbolista.transform.FindChild("futbolista").GetComponent<Renderer>().materials[1].SetTexture("_Detail", Resources.Load("DORSALES/" + GameManager.Instance.GamePersistentData.DorsalDerecha.ToString(), typeof(Texture)) as Texture);
            futbolista.transform.FindChild("futbolista").GetComponent<Renderer>().materials[1].SetTextureOffset("_Detail",GameManager.Instance.DorsalDerecho(GameManager.Instance.GamePersistentData.DorsalDerecha));
            futbolista.transform.FindChild("futbolista").GetComponent<Renderer>().materials[1].SetTextureScale("_Detail",new Vector2(0.7f,0.7f));
            futbolista.transform.FindChild("futbolista").GetComponent<Renderer>().materials[1].SetTexture("_Detail2", Resources.Load("DORSALES/" + GameManager.Instance.GamePersistentData.DorsalIzquierda.ToString(), typeof(Texture)) as Texture);
            futbolista.transform.FindChild("futbolista").GetComponent<Renderer>().materials[1].SetTextureOffset("_Detail2",GameManager.Instance.DorsalIzquierdo(GameManager.Instance.GamePersistentData.DorsalIzquierda));
            futbolista.transform.FindChild("futbolista").GetComponent<Renderer>().materials[1].SetTextureScale("_Detail2",new Vector2(0.7f,0.7f));
        }
        else
        {
            futbolista.transform.FindChild("futbolista").GetComponent<Renderer>().materials[1].SetTexture("_Detail", Resources.Load("DORSALES/" + GameManager.Instance.GamePersistentData.DorsalDerecha.ToString(), typeof(Texture)) as Texture);
            futbolista.transform.FindChild("futbolista").GetComponent<Renderer>().materials[1].SetTextureOffset("_Detail",GameManager.Instance.DorsalSoloDer(GameManager.Instance.GamePersistentData.DorsalDerecha));
            futbolista.transform.FindChild("futbolista").GetComponent<Renderer>().materials[1].SetTextureScale("_Detail",new Vector2(0.6f,0.6f));
            futbolista.transform.FindChild("futbolista").GetComponent<Renderer>().materials[1].SetTexture("_Detail2", Resources.Load("DORSALES/1", typeof(Texture)) as Texture);
            futbolista.transform.FindChild("futbolista").GetComponent<Renderer>().materials[1].SetTextureScale("_Detail2",new Vector2(1f,1f));
            futbolista.transform.FindChild("futbolista").GetComponent<Renderer>().materials[1].SetTextureOffset("_Detail2",GameManager.Instance.DorsalSoloIzq());
        }
    }

	public void Chutado()
	{
		cuenta++;
		// Five attempts per session; Respawn checks cuenta against the same 5.
		reloj.text = cuenta.ToString() + "/5";
	}

	public void Gol()
	{
		goles++;
		// marca shows goals only in power mode; Pase writes passes to the same label.
		if(GameManager.Instance.entrPotencia) marca.text = goles.ToString();
	}

	public void Pase()
	{
		pases++;
		marca.text = pases.ToString();
	}
	
	/// <summary>
	/// Waits time seconds. Placement type 4 for power and 3 otherwise matches what Start and
	/// Empezar use for each mode.
	/// </summary>
	public IEnumerator Respawn(float time)
	{
		yield return new WaitForSeconds(time);
		if(cuenta < 5)
		{
			int tipo = 3;
			if(GameManager.Instance.entrPotencia) tipo = 4;
			
			// Clearing a pending kick trigger before playing Idle keeps it from firing on the next
			// attempt.
			pelota.jugadorAnim.ResetTrigger("ChutarEntreno");
			pelota.jugadorAnim.Play("Idle");
			pelota.ColocarBalonEnCampo(tipo);
			goal = false; // each attempt can count its own goal (EntrenoDetection sets it)
			portero.reset();
			companeros.ColocarCompaneros();
			pelota.EnableGesture();
		}
		else fin.Show();
	}

	public void Empezar()
	{
		if (AudioManager.Instance.effectBoton != null)
			AudioManager.Instance.PlaySoundEffect(AudioManager.Instance.effectBoton);
		
		panelStart.SetActive(false);
		//Colocamos los taquitos del entrenamiento con el tipo de campo
		if(GameManager.Instance.entrPotencia)
		{
			pelota.ColocarBalonEnCampo(4);
		}
		else if(GameManager.Instance.entrPrecision)
		{
			pelota.ColocarBalonEnCampo(3);
			companeros.ColocarCompaneros();
		}
		
		//Definimos el comportamiento de portero en relacion a la liga
		if(GameManager.Instance.entrPotencia)
		{
			// Keeper level runs inverse to division: 1 gives level 2, 2 gives 1, 3 gives 0, and
			// any other division leaves the level unchanged. This local portero hides the field of
			// the same name.
			GoalKeeperLevel portero = GameObject.Find("Porteraso").GetComponent<GoalKeeperLevel>();
			if(GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].Division == 1) portero.setLevel(2);
			if(GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].Division == 2) portero.setLevel(1);
			if(GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].Division == 3) portero.setLevel(0);
		}
		

		//Si el entreno es de resistencia iniciamos la cuenta atras
		if(GameManager.Instance.entrResistencia)
		{
			// The sprint waits for the countdown to enable tapping; the other modes enable shot
			// gestures at once.
			StartCoroutine(CuentaAtras());
		}
		else
		{
			pelota.EnableGesture();
		}
	}
	
	IEnumerator CuentaAtras()
	{
		cuentaAtras.gameObject.SetActive(true);
		// Each number shows for one second. After 1, the tap button and start flag go on together,
		// and the localized start word stays for half a second.
		cuentaAtras.text = "3";
		yield return new WaitForSeconds(1f);
		cuentaAtras.text = "2";
		yield return new WaitForSeconds(1f);
		cuentaAtras.text = "1";
		yield return new WaitForSeconds(1f);
		botonTapTap.SetActive(true);
		start = true;
		cuentaAtras.text = Localization.GetString(GameManager.Instance.GameLanguage, "Entrenos.Ya").ToUpper();
		yield return new WaitForSeconds(.5f);
		cuentaAtras.gameObject.SetActive(false);
	}

	// Use this for initialization
	void Start () 
	{
		
		Debug.Log("Entreno de potencia = " + GameManager.Instance.entrPotencia);
		Debug.Log("Entreno de precision = " + GameManager.Instance.entrPrecision);
		Debug.Log("Entreno de resistencia = " + GameManager.Instance.entrResistencia);
		
		//En el entrenamiento de potencia...
		if(GameManager.Instance.entrPotencia)
		{
			title.text = Localization.GetString(GameManager.Instance.GameLanguage, "Entrenos.Titulo1").ToUpper();
			descripcion.text = Localization.GetString(GameManager.Instance.GameLanguage, "Entrenos.Descripcion1").ToUpper();
			//cambiamos el layout
			iconojugadorCarrera.SetActive(false);
			for(int i = 0; i < iconocompaneros.Length; i++)
			{
				iconocompaneros[i].SetActive(false);
			}
			meta.SetActive(false);
			
			goles = 0;
			cuenta = 0;
			reloj.text = cuenta.ToString() + "/5";
			marca.text = goles.ToString();
			
			//Colocamos el balon directo en el punto de penalti
			pelota.ColocarBalonEnCampo(4);
		}

		if(GameManager.Instance.entrPrecision)
		{
			portero.gameObject.SetActive(false);
			title.text = Localization.GetString(GameManager.Instance.GameLanguage, "Entrenos.Titulo2").ToUpper();
			descripcion.text = Localization.GetString(GameManager.Instance.GameLanguage, "Entrenos.Descripcion2").ToUpper();
			iconojugadorCarrera.SetActive(false);
			iconojugador.GetComponent<RectTransform>().localPosition = new Vector3(-70f, 33f, 0f);
			meta.SetActive(false);
			
			pases = 0;
			cuenta = 0;
			reloj.text = cuenta.ToString() + "/5";
			marca.text = pases.ToString();
			Image imagenAciertos = cuentaAciertos.transform.FindChild("Image").GetComponent<Image>();
			imagenAciertos.sprite = spritePases;
			imagenAciertos.GetComponent<RectTransform>().sizeDelta = new Vector2(115f, 100f);
			
			//Colocamos el balon en el lado
			pelota.ColocarBalonEnCampo(3);
			//Colocamos el los compañeros
			companeros.ColocarCompaneros();
		}

		if(GameManager.Instance.entrResistencia)
		{
			portero.gameObject.SetActive(false);
			// The sprint hides ball and goalkeeper, turns off the shot camera and gesture
			// listener, and parents the camera to the player so it follows the run.
			pelota.gameObject.SetActive(false);
			cam.GetComponent<SpectacularCamEntreno>().enabled = false;
			GameObject.Find("ShootGestureListener").GetComponent<ShootGestureListenerEntreno>().enabled = false;
			cam.gameObject.transform.SetParent(player.transform);
			title.text = Localization.GetString(GameManager.Instance.GameLanguage, "Entrenos.Titulo3").ToUpper();
			descripcion.text = Localization.GetString(GameManager.Instance.GameLanguage, "Entrenos.Descripcion3").ToUpper();
			iconojugador.SetActive(false);
			for(int i = 0; i < iconocompaneros.Length; i++)
			{
				iconocompaneros[i].SetActive(false);
			}
			
			start = false;
			tiempo = 0f;
			marca.text = " ";
			reloj.text = "00.00";
			cuentaAciertos.SetActive(false);
			cuentaIntentos.transform.FindChild("Image").GetComponent<Image>().sprite = spriteCrono;
			player.transform.FindChild("posicionCuerpo").GetComponentInChildren<Animator>().SetBool("correrEntreno", true);
			// Animator speed 0 holds the run pose still until FixedUpdate sets speed from
			// velocity.
			player.transform.FindChild("posicionCuerpo").GetComponentInChildren<Animator>().speed = 0;
		}

	}

	public void TapRun()
	{
		// A tap adds 1 to z speed only while it is 5 or less, so speed tops out at 6.
		if(player.GetComponent<Rigidbody>().velocity.z <= 5)
			player.GetComponent<Rigidbody>().velocity += new Vector3(0,0,1);
	}

	void FixedUpdate () 
	{
		if(GameManager.Instance.entrResistencia && start)
		{
			// Inside FixedUpdate, deltaTime is the fixed step. The format ##.00 prints 3.5 as 3.50
			// and 0.25 as .25.
			tiempo += Time.deltaTime;
			reloj.text = tiempo.ToString("##.00");
			
			if(player.GetComponent<Rigidbody>().velocity.z > 0)
            {
                // Brakes by 0.05 per physics step, 2.5 units per second at 50 steps per second; a
                // negative z zeroes the whole velocity.
                player.GetComponent<Rigidbody>().velocity -= new Vector3(0, 0, 0.05f);
            }
			else if(player.GetComponent<Rigidbody>().velocity.z < 0)
            {
                player.GetComponent<Rigidbody>().velocity = Vector3.zero;
            }
			
			// Animation plays at z speed / 3, e.g. 6 gives double speed and a stop gives 0.
			float velocidad = player.GetComponent<Rigidbody>().velocity.z / 3;
			player.transform.FindChild("posicionCuerpo").GetComponentInChildren<Animator>().speed = velocidad;
		}
	}
	
	void OnApplicationQuit()
	{
		GameManager.Instance.AnalyticsEntrenoSalir();
	}
}
