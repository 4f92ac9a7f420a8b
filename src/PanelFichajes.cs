/*
 * Runs a transfer market panel in which the player's club can move to one of five clubs, one each
 * from the Alemania, Francia, Inglaterra, Italia and España league sets. Show saves and reloads
 * the leagues through the GameManager singleton, finds each offered club by key across that
 * country's three division arrays, draws a wage for each and fills the five offer cards. Tapping a
 * shield (DarleAlEscudo) starts coroutines that bring it forward, darken the background and slide
 * in OK and NO buttons; BotonNo plays these backwards, while BotonOK waits 1.5 seconds and calls
 * the matching Boton method. That method switches the player's league, simulates the rounds the
 * new league is owed with SimularLiga, writes the new team, wage and reset ratings to persistent
 * data, and closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Keeps the offer data in fields between Show and the Boton methods, so a Boton method relies on
/// Show having already run on the same instance.
/// </summary>
public class PanelFichajes : MonoBehaviour
{
    /// <summary>
    /// For each of the five countries Show fills a division, a club name, a kit name and a 1-based
    /// table position. The switch in DineroCobrara and the league swaps in the Boton methods only
    /// act on divisions 1, 2 and 3. When no club in a country's arrays matches, that country's
    /// values stay as the previous Show left them.
    /// </summary>
    private int divisioAle;
    private int divisioFra;
    private int divisioIng;
    private int divisioIta;
    private int divisioEsp;
    private string nombreAle;
    private string nombreFra;
    private string nombreIng;
    private string nombreIta;
    private string nombreEsp;
    /// <summary>
    /// Kit names that Show compares with equipaciones[i].name to choose the icon sprite for each
    /// offer card.
    /// </summary>
    private string equipacionAle;
    private string equipacionFra;
    private string equipacionIng;
    private string equipacionIta;
    private string equipacionEsp;
    /// <summary>
    /// Index plus one of the array slot where the club was found. The Boton methods write it to
    /// GamePersistentData.Team and subtract one again whenever they index ligaJugador.
    /// </summary>
    private int tempIAle;
    private int tempIFra;
    private int tempIIng;
    private int tempIIta;
    private int tempIEsp;

    //Monedas:
    private int cobraAle;
    /// <summary>
    /// Wages from DineroCobrara. They are shown on the offer cards and copied into GainedCoins when
    /// an offer is accepted.
    /// </summary>
    private int cobraFra;
    private int cobraIng;
    private int cobraIta;
    private int cobraEsp;

    //OfertaAlemana:
    public Text oferta1Nombre;
    /// <summary>
    /// Show writes the Alemania club's name, its localized division line and its wage to these card
    /// 1 texts, and its kit icon to ofertaAle.
    /// </summary>
    public Text oferta1Division;
    public Text oferta1Sueldo;
    public Image ofertaAle;

    /// <summary>
    /// Show fills these card 2 texts from the Francia club, and it writes that club's kit icon to
    /// ofertaFra.
    /// </summary>
    public Text oferta2Nombre;
    public Text oferta2Division;
    public Text oferta2Sueldo;
    public Image ofertaIng;

    /// <summary>
    /// Card 3 texts carry the Inglaterra club, and its kit icon goes to ofertaIng.
    /// </summary>
    public Text oferta3Nombre;
    public Text oferta3Division;
    public Text oferta3Sueldo;
    public Image ofertaIta;

    /// <summary>
    /// Card 4 texts carry the Italia club, and its kit icon goes to ofertaIta.
    /// </summary>
    public Text oferta4Nombre;
    public Text oferta4Division;
    public Text oferta4Sueldo;
    public Image ofertaFra;

    //OfertaEspañola:
    public Text oferta5Nombre;
    /// <summary>
    /// Card 5 texts carry the España club, whose kit icon goes to ofertaEsp.
    /// </summary>
    public Text oferta5Division;
    public Text oferta5Sueldo;
    public Image ofertaEsp;

    /// <summary>
    /// Its ShowTraspasadoPopUp is called by each Boton method once the transfer data is written.
    /// </summary>
    public PopUptraspasos popup;

    /// <summary>
    /// Cached by Show from the object named PanelPrincipal. GameObject.Find only returns active
    /// objects, so that panel must be active when Show runs. Atras uses this cached field, while
    /// each Boton method looks the manager up again into a local variable of the same name.
    /// </summary>
    private MainMenuManager main;

    /// <summary>
    /// All three curves are read over a normalized time from 0 to 1. escudoEscala gives the
    /// shield's uniform scale, escudoRot gives its Y angle in degrees, and oscurecer gives the
    /// overlay alpha. The Back coroutines read the same curves from 1 down to 0, so the forward and
    /// reverse paths meet.
    /// </summary>
    public AnimationCurve escudoEscala;
    public AnimationCurve escudoRot;
    public AnimationCurve oscurecer;

    /// <summary>
    /// The shield's local position before the tap. AnimPosBoton saves it so that BackPosBoton can
    /// rebuild the same curves and return the shield to this spot.
    /// </summary>
    private float postempX;
    private float postempY;
    /// <summary>
    /// Transform of the tapped shield. AnimPosBoton sets it, and the Back coroutines and the shine
    /// coroutines move or recolour it.
    /// </summary>
    private Transform tempTrans;
    /// <summary>
    /// The child name passed to DarleAlEscudo. Fichadooo switches on it to pick which Boton method
    /// applies the transfer.
    /// </summary>
    private string tempTeam;

    /// <summary>
    /// Each of these multiplies Time.deltaTime to advance a 0..1 timer, so an animation runs for
    /// 1/speed seconds; for example, movSpeed 2 gives 0.5 s. movSpeed drives position, rotation,
    /// darkening, the OK and NO slides and the glow fades, and scaleSpeed drives only the two scale
    /// coroutines.
    /// </summary>
    public float movSpeed;
    public float scaleSpeed;
    public float rotSpeed;

    /// <summary>
    /// Full-screen overlay whose alpha follows oscurecer. OscurecerFondo activates it and
    /// BackOscurecerFondo deactivates it.
    /// </summary>
    public Image darkside;

    /// <summary>
    /// Gives the OK button's local x over normalized time. The NO button uses the same curve
    /// negated, so the two buttons mirror each other about x = 0.
    /// </summary>
    public AnimationCurve animOk;

    public GameObject ok;
    public GameObject no;

    /// <summary>
    /// True from the first shield tap until BotonNo or a confirmed transfer. It blocks further
    /// taps and keeps the glow spinning.
    /// </summary>
    private bool presed = false;

    /// <summary>
    /// Played at the start of Fichadooo, 1.5 seconds before the transfer is applied.
    /// </summary>
    public ParticleSystem vfxFichado;

    /// <summary>
    /// Rate of one shine pass, which lasts 1/speedBrillo seconds; the sweep and its fade share this
    /// timer.
    /// </summary>
    public float speedBrillo;
    /// <summary>
    /// Image on the first child of the tapped shield button. AparicionBrillo fades it in,
    /// GiroBrillo spins it and DesaparicionBrillo fades it out and hides it.
    /// </summary>
    private Image giroBrillo;


    /// <summary>
    /// Sets all five wage fields from a single band chosen by division. Random.Range with int
    /// arguments excludes its upper bound, so division 1 gives 120 to 150 when GameManager's
    /// equipoEspanol is below 6 and 80 to 120 otherwise, division 2 gives 50 to 80, and division 3
    /// gives 20 to 50. Any other value leaves all five fields unchanged. Show calls it once per
    /// club and keeps only that club's field from each call.
    /// </summary>
    void DineroCobrara(int divisio)
    {
		switch (divisio)
		{
		    case 1:
		    // This test reads equipoEspanol on every call, whichever country's division was passed
		    // in.
		    if(Singleton<GameManager>.Instance.equipoEspanol<6)
		    {
		        cobraAle = Random.Range(120, 151);
		        cobraEsp = Random.Range(120, 151);
		        cobraIta = Random.Range(120, 151);
		        cobraFra = Random.Range(120, 151);
		        cobraIng = Random.Range(120, 151);
		    }
		    else
		    {
			    cobraAle = Random.Range(80, 121);
			    cobraEsp = Random.Range(80, 121);
			    cobraIta = Random.Range(80, 121);
			    cobraFra = Random.Range(80, 121);
			    cobraIng = Random.Range(80, 121);
		    }
		    break;
		    case 2:
		    cobraAle = Random.Range(50, 81);
		    cobraEsp = Random.Range(50, 81);
		    cobraIta = Random.Range(50, 81);
		    cobraFra = Random.Range(50, 81);
		    cobraIng = Random.Range(50, 81);
		    break;
		    case 3:
		    cobraAle = Random.Range(20, 51);
		    cobraEsp = Random.Range(20, 51);
		    cobraIta = Random.Range(20, 51);
		    cobraFra = Random.Range(20, 51);
		    cobraIng = Random.Range(20, 51);
		    break;
	   	}
    }

    /// <summary>
    /// Must run before any Boton method or Atras, because it fills every per-country field and
    /// caches main. The steps run in this order: save, reload, call EquiposInteresados, look up the
    /// clubs, draw the wages, fill the cards, and report to analytics. The equipoAleman,
    /// equipoIngles, equipoItaliano, equipoFrances and equipoEspanol keys are only read after
    /// EquiposInteresados has returned.
    /// </summary>
    public void Show()
	{
		gameObject.SetActive(true);
        main = GameObject.Find("PanelPrincipal").GetComponent<MainMenuManager>();

        //Guarda la Liga antes de cargar la de Destino:
		Singleton<GameManager>.Instance.SaveLigas();
	 	Singleton<GameManager>.Instance.LoadLigas();

        Singleton<GameManager>.Instance.EquiposInteresados();

		// The loop reads indexes 0 to 15 of all fifteen arrays, so each array must hold at least
		// 16 entries. Each club key is compared only with its own country's three arrays. If a key
		// matches more than once, the last match in loop order wins: a higher index beats a lower
		// one, and at the same index division 3 is checked after 2 and 2 after 1.
		for (int i = 0; i < 16; i++)
		{
			if(Singleton<GameManager>.Instance.ligaAlemana1[i].Key == Singleton<GameManager>.Instance.equipoAleman)
			{
				divisioAle = Singleton<GameManager>.Instance.ligaAlemana1[i].Division;
				nombreAle = Singleton<GameManager>.Instance.ligaAlemana1[i].Name;
				equipacionAle = Singleton<GameManager>.Instance.ligaAlemana1[i].EquipLocal;
				// Stored 1-based, so a club found at index 4 gives tempIAle 5.
				tempIAle = i + 1;
			}
			if(Singleton<GameManager>.Instance.ligaAlemana2[i].Key == Singleton<GameManager>.Instance.equipoAleman)
			{
				divisioAle = Singleton<GameManager>.Instance.ligaAlemana2[i].Division;
				nombreAle = Singleton<GameManager>.Instance.ligaAlemana2[i].Name;
				equipacionAle = Singleton<GameManager>.Instance.ligaAlemana2[i].EquipLocal;
				tempIAle = i + 1;
			}
			if(Singleton<GameManager>.Instance.ligaAlemana3[i].Key == Singleton<GameManager>.Instance.equipoAleman)
			{
				divisioAle = Singleton<GameManager>.Instance.ligaAlemana3[i].Division;
				nombreAle = Singleton<GameManager>.Instance.ligaAlemana3[i].Name;
				equipacionAle = Singleton<GameManager>.Instance.ligaAlemana3[i].EquipLocal;
				tempIAle = i + 1;
			}
			// Same lookup for the Inglaterra arrays, checked against equipoIngles.
			if(Singleton<GameManager>.Instance.ligaInglesa1[i].Key == Singleton<GameManager>.Instance.equipoIngles)
			{
				divisioIng = Singleton<GameManager>.Instance.ligaInglesa1[i].Division;
				nombreIng = Singleton<GameManager>.Instance.ligaInglesa1[i].Name;
				equipacionIng = Singleton<GameManager>.Instance.ligaInglesa1[i].EquipLocal;
				tempIIng = i + 1;
			}
			if(Singleton<GameManager>.Instance.ligaInglesa2[i].Key == Singleton<GameManager>.Instance.equipoIngles)
			{
				divisioIng = Singleton<GameManager>.Instance.ligaInglesa2[i].Division;
				nombreIng = Singleton<GameManager>.Instance.ligaInglesa2[i].Name;
				equipacionIng = Singleton<GameManager>.Instance.ligaInglesa2[i].EquipLocal;
				tempIIng = i + 1;
			}
			if(Singleton<GameManager>.Instance.ligaInglesa3[i].Key == Singleton<GameManager>.Instance.equipoIngles)
			{
				divisioIng = Singleton<GameManager>.Instance.ligaInglesa3[i].Division;
				nombreIng = Singleton<GameManager>.Instance.ligaInglesa3[i].Name;
				equipacionIng = Singleton<GameManager>.Instance.ligaInglesa3[i].EquipLocal;
				tempIIng = i + 1;
			}
			// Same lookup for the Italia arrays, checked against equipoItaliano.
			if(Singleton<GameManager>.Instance.ligaItaliana1[i].Key == Singleton<GameManager>.Instance.equipoItaliano)
			{
				divisioIta = Singleton<GameManager>.Instance.ligaItaliana1[i].Division;
				nombreIta = Singleton<GameManager>.Instance.ligaItaliana1[i].Name;
				equipacionIta = Singleton<GameManager>.Instance.ligaItaliana1[i].EquipLocal;
				tempIIta = i + 1;
			}
			if(Singleton<GameManager>.Instance.ligaItaliana2[i].Key == Singleton<GameManager>.Instance.equipoItaliano)
			{
				divisioIta = Singleton<GameManager>.Instance.ligaItaliana2[i].Division;
				nombreIta = Singleton<GameManager>.Instance.ligaItaliana2[i].Name;
				equipacionIta = Singleton<GameManager>.Instance.ligaItaliana2[i].EquipLocal;
				tempIIta = i + 1;
			}
			if(Singleton<GameManager>.Instance.ligaItaliana3[i].Key == Singleton<GameManager>.Instance.equipoItaliano)
			{
				divisioIta = Singleton<GameManager>.Instance.ligaItaliana3[i].Division;
				nombreIta = Singleton<GameManager>.Instance.ligaItaliana3[i].Name;
				equipacionIta = Singleton<GameManager>.Instance.ligaItaliana3[i].EquipLocal;
				tempIIta = i + 1;
			}
			// Same lookup for the Francia arrays, checked against equipoFrances.
			if(Singleton<GameManager>.Instance.ligaFrancesa1[i].Key == Singleton<GameManager>.Instance.equipoFrances)
			{
				divisioFra = Singleton<GameManager>.Instance.ligaFrancesa1[i].Division;
				nombreFra = Singleton<GameManager>.Instance.ligaFrancesa1[i].Name;
				equipacionFra = Singleton<GameManager>.Instance.ligaFrancesa1[i].EquipLocal;
				tempIFra = i + 1;
			}
			if(Singleton<GameManager>.Instance.ligaFrancesa2[i].Key == Singleton<GameManager>.Instance.equipoFrances)
			{
				divisioFra = Singleton<GameManager>.Instance.ligaFrancesa2[i].Division;
				nombreFra = Singleton<GameManager>.Instance.ligaFrancesa2[i].Name;
				equipacionFra = Singleton<GameManager>.Instance.ligaFrancesa2[i].EquipLocal;
				tempIFra = i + 1;
			}
			if(Singleton<GameManager>.Instance.ligaFrancesa3[i].Key == Singleton<GameManager>.Instance.equipoFrances)
			{
				divisioFra = Singleton<GameManager>.Instance.ligaFrancesa3[i].Division;
				nombreFra = Singleton<GameManager>.Instance.ligaFrancesa3[i].Name;
				equipacionFra = Singleton<GameManager>.Instance.ligaFrancesa3[i].EquipLocal;
				tempIFra = i + 1;
			}
			// Same lookup for the España arrays, checked against equipoEspanol.
			if(Singleton<GameManager>.Instance.ligaEspanola1[i].Key == Singleton<GameManager>.Instance.equipoEspanol)
			{
				divisioEsp = Singleton<GameManager>.Instance.ligaEspanola1[i].Division;
				nombreEsp = Singleton<GameManager>.Instance.ligaEspanola1[i].Name;
				equipacionEsp = Singleton<GameManager>.Instance.ligaEspanola1[i].EquipLocal;
				tempIEsp = i + 1;
			}
			if(Singleton<GameManager>.Instance.ligaEspanola2[i].Key == Singleton<GameManager>.Instance.equipoEspanol)
			{
				divisioEsp = Singleton<GameManager>.Instance.ligaEspanola2[i].Division;
				nombreEsp = Singleton<GameManager>.Instance.ligaEspanola2[i].Name;
				equipacionEsp = Singleton<GameManager>.Instance.ligaEspanola2[i].EquipLocal;
				tempIEsp = i + 1;
			}
			if(Singleton<GameManager>.Instance.ligaEspanola3[i].Key == Singleton<GameManager>.Instance.equipoEspanol)
			{
				divisioEsp = Singleton<GameManager>.Instance.ligaEspanola3[i].Division;
				nombreEsp = Singleton<GameManager>.Instance.ligaEspanola3[i].Name;
				equipacionEsp = Singleton<GameManager>.Instance.ligaEspanola3[i].EquipLocal;
				tempIEsp = i + 1;
			}
		}

        // DineroCobrara draws all five wages from one band, so it runs once per club with that
        // club's own division, and each run keeps only its own club's wage.
        DineroCobrara(divisioAle); int tempCobraAle = cobraAle;
        DineroCobrara(divisioFra); int tempCobraFra = cobraFra;
        DineroCobrara(divisioIng); int tempCobraIng = cobraIng;
        DineroCobrara(divisioIta); int tempCobraIta = cobraIta;
        // This call runs last, so cobraEsp already holds its own club's wage and needs no saved
        // copy.
        DineroCobrara(divisioEsp);
        // Puts back the four wages that the later calls overwrote.
        cobraAle = tempCobraAle; cobraFra = tempCobraFra; cobraIng = tempCobraIng; cobraIta = tempCobraIta;

        // Card 1 gets the name, a division line made of the localized Fichar.Division text
        // followed by ": " and the number (for example, ": 2"), and the wage as a plain integer.
        oferta1Nombre.text = nombreAle;
        oferta1Division.text = Localization.GetString( Singleton<GameManager>.Instance.GameLanguage, "Fichar.Division") + ": " + divisioAle;
        oferta1Sueldo.text = cobraAle.ToString();
        // Scans every kit. The last kit whose name equals equipacionAle sets the sprite; if none
        // matches, the sprite set earlier stays.
        for (int i = 0; i < Singleton<GameManager>.Instance.equipaciones.Length; i++)
        {
            if (Singleton<GameManager>.Instance.equipaciones[i].name == equipacionAle)
            {
                ofertaAle.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
            }
        }

        // Card 2 is built from the Francia values with the same pattern of texts and kit scan.
        oferta2Nombre.text = nombreFra;
        oferta2Division.text = Localization.GetString( Singleton<GameManager>.Instance.GameLanguage, "Fichar.Division") + ": " + divisioFra;
        oferta2Sueldo.text = cobraFra.ToString();
        for (int i = 0; i < Singleton<GameManager>.Instance.equipaciones.Length; i++)
        {
            if (Singleton<GameManager>.Instance.equipaciones[i].name == equipacionFra)
            {
                ofertaFra.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
            }
        }

        // Card 3 is built from the Inglaterra values.
        oferta3Nombre.text = nombreIng;
        oferta3Division.text = Localization.GetString( Singleton<GameManager>.Instance.GameLanguage, "Fichar.Division") + ": " + divisioIng;
        oferta3Sueldo.text = cobraIng.ToString();
        for (int i = 0; i < Singleton<GameManager>.Instance.equipaciones.Length; i++)
        {
            if (Singleton<GameManager>.Instance.equipaciones[i].name == equipacionIng)
            {
                ofertaIng.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
            }
        }

        // Card 4 is built from the Italia values.
        oferta4Nombre.text = nombreIta;
        oferta4Division.text = Localization.GetString( Singleton<GameManager>.Instance.GameLanguage, "Fichar.Division") + ": " + divisioIta;
        oferta4Sueldo.text = cobraIta.ToString();
        for (int i = 0; i < Singleton<GameManager>.Instance.equipaciones.Length; i++)
        {
            if (Singleton<GameManager>.Instance.equipaciones[i].name == equipacionIta)
            {
                ofertaIta.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
            }
        }

        // Card 5 is built from the España values.
        oferta5Nombre.text = nombreEsp;
        oferta5Division.text = Localization.GetString( Singleton<GameManager>.Instance.GameLanguage, "Fichar.Division") + ": " + divisioEsp;
        oferta5Sueldo.text = cobraEsp.ToString();
        for (int i = 0; i < Singleton<GameManager>.Instance.equipaciones.Length; i++)
        {
            if (Singleton<GameManager>.Instance.equipaciones[i].name == equipacionEsp)
            {
                ofertaEsp.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
            }
        }

        // Reported only after all five cards are filled.
        Singleton<GameManager>.Instance.AnalyticsPedirTraspaso();
	}

	/// <summary>
	/// Applies the Alemania offer, and Fichadooo calls it for ButtonAlemania. Boton2 to Boton5
	/// repeat these steps for Francia, Inglaterra, Italia and España, each with its own country's
	/// fields and LeagueName string.
	/// </summary>
	public void Boton1()
	{
        // Team is 1-based, hence Team-1. The name is read before anything changes so that
        // analytics get the club being left.
        string tempEquipoInicial = Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team-1].Name;
        string tempEquipoFinal = string.Empty;

        if (Singleton<AudioManager>.Instance.effectBoton != null)
        {
            Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectBoton);
        }

        // When the player's club already plays in the Alemania league at the same division, only
        // the team index changes. In that case there is no league swap and no simulation, and
        // tempEquipoFinal stays empty in the analytics call.
        if(Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team-1].Division == divisioAle && Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team-1].LeagueName == "Alemania")
		{
			Singleton<GameManager>.Instance.GamePersistentData.Team = tempIAle;
		}
		else
		{
			// Otherwise ligaJugador is pointed at the Alemania array for the new division. A
			// division outside 1 to 3 leaves ligaJugador as it was, while Team is still set below.
			if(divisioAle == 1) Singleton<GameManager>.Instance.ligaJugador = Singleton<GameManager>.Instance.ligaAlemana1;
			if(divisioAle == 2) Singleton<GameManager>.Instance.ligaJugador = Singleton<GameManager>.Instance.ligaAlemana2;
			if(divisioAle == 3) Singleton<GameManager>.Instance.ligaJugador = Singleton<GameManager>.Instance.ligaAlemana3;
            // Read before Team changes, but it indexes with tempIAle directly, so it names the
            // same club that the other Boton methods read after setting Team.
            tempEquipoFinal = Singleton<GameManager>.Instance.ligaJugador[tempIAle-1].Name;
			Singleton<GameManager>.Instance.GamePersistentData.Team = tempIAle;
			// Must come after both ligaJugador and Team point at the new club, because SimularLiga
			// starts counting from that club's PartidosTotales.
			SimularLiga();
		}

        // Looked up again into a local variable that hides the cached field main.
        MainMenuManager main = GameObject.Find("PanelPrincipal").GetComponent<MainMenuManager>();

        // Called before GainedCoins, Aficion, Entrenador and Traspasado are written below.
        main.UpdateValues();

        // Assigned rather than added, so any earlier GainedCoins value is replaced by the wage
        // from the card.
        Singleton<GameManager>.Instance.GamePersistentData.GainedCoins = cobraAle;

        // Both ratings restart at 30 after every accepted transfer, whether or not the league
        // changed.
        Singleton<GameManager>.Instance.GamePersistentData.Aficion = 30.0f;
        Singleton<GameManager>.Instance.GamePersistentData.Entrenador = 30.0f;
        Singleton<GameManager>.Instance.GamePersistentData.Traspasado = true;

        // Restores the main menu buttons and shows the transfer popup before the panel closes.
        main.botonPlay.SetActive(true);
        main.MostrarBotones();
        popup.ShowTraspasadoPopUp();

        Singleton<GameManager>.Instance.AnalyticsTraspasoSi(tempEquipoInicial, tempEquipoFinal);

        // Deactivating this GameObject also stops every coroutine still running on this component,
        // including the glow spin and the shine loop.
        main.panelBloqueBotones.SetActive(false);
        this.gameObject.SetActive(false);
	}

	/// <summary>
	/// Francia counterpart of Boton1, called for ButtonFrancia. It reads tempEquipoFinal after
	/// setting Team, which yields the same club name.
	/// </summary>
	public void Boton2()
	{
        string tempEquipoInicial = Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team-1].Name;
        string tempEquipoFinal = string.Empty;

        if (Singleton<AudioManager>.Instance.effectBoton != null)
        {
            Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectBoton);
        }

        // The Francia club counts as the same league only when both the division and LeagueName
        // "Francia" match the player's current club.
        if(Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team-1].Division == divisioFra && Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team-1].LeagueName == "Francia")
		{
			Singleton<GameManager>.Instance.GamePersistentData.Team = tempIFra;
		}
		else
		{
			if(divisioFra == 1) Singleton<GameManager>.Instance.ligaJugador = Singleton<GameManager>.Instance.ligaFrancesa1;
			if(divisioFra == 2) Singleton<GameManager>.Instance.ligaJugador = Singleton<GameManager>.Instance.ligaFrancesa2;
			if(divisioFra == 3) Singleton<GameManager>.Instance.ligaJugador = Singleton<GameManager>.Instance.ligaFrancesa3;
			Singleton<GameManager>.Instance.GamePersistentData.Team = tempIFra;
            tempEquipoFinal = Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team-1].Name;
			SimularLiga();
		}

        MainMenuManager main = GameObject.Find("PanelPrincipal").GetComponent<MainMenuManager>();

        main.UpdateValues();

        // Stores the Francia wage drawn in Show.
        Singleton<GameManager>.Instance.GamePersistentData.GainedCoins = cobraFra;

        Singleton<GameManager>.Instance.GamePersistentData.Aficion = 30.0f;
        Singleton<GameManager>.Instance.GamePersistentData.Entrenador = 30.0f;
        Singleton<GameManager>.Instance.GamePersistentData.Traspasado = true;

        main.botonPlay.SetActive(true);
        main.MostrarBotones();
        popup.ShowTraspasadoPopUp();

        Singleton<GameManager>.Instance.AnalyticsTraspasoSi(tempEquipoInicial, tempEquipoFinal);

        main.panelBloqueBotones.SetActive(false);
        this.gameObject.SetActive(false);
	}

	/// <summary>
	/// Inglaterra counterpart of Boton1, called for ButtonInglaterra and tied to card 3.
	/// </summary>
	public void Boton3()
	{
        string tempEquipoInicial = Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team-1].Name;
        string tempEquipoFinal = string.Empty;

        if (Singleton<AudioManager>.Instance.effectBoton != null)
        {
            Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectBoton);
        }

        // Matches against LeagueName "Inglaterra" and divisioIng.
        if(Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team-1].Division == divisioIng && Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team-1].LeagueName == "Inglaterra")
		{
			Singleton<GameManager>.Instance.GamePersistentData.Team = tempIIng;
		}
		else
		{
			if(divisioIng == 1) Singleton<GameManager>.Instance.ligaJugador = Singleton<GameManager>.Instance.ligaInglesa1;
			if(divisioIng == 2) Singleton<GameManager>.Instance.ligaJugador = Singleton<GameManager>.Instance.ligaInglesa2;
			if(divisioIng == 3) Singleton<GameManager>.Instance.ligaJugador = Singleton<GameManager>.Instance.ligaInglesa3;
			Singleton<GameManager>.Instance.GamePersistentData.Team = tempIIng;
            tempEquipoFinal = Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team-1].Name;
			SimularLiga();
		}

        MainMenuManager main = GameObject.Find("PanelPrincipal").GetComponent<MainMenuManager>();

        main.UpdateValues();

        // Stores the Inglaterra wage drawn in Show.
        Singleton<GameManager>.Instance.GamePersistentData.GainedCoins = cobraIng;

        Singleton<GameManager>.Instance.GamePersistentData.Aficion = 30.0f;
        Singleton<GameManager>.Instance.GamePersistentData.Entrenador = 30.0f;
        Singleton<GameManager>.Instance.GamePersistentData.Traspasado = true;

        main.botonPlay.SetActive(true);
        main.MostrarBotones();
        popup.ShowTraspasadoPopUp();

        Singleton<GameManager>.Instance.AnalyticsTraspasoSi(tempEquipoInicial, tempEquipoFinal);

        main.panelBloqueBotones.SetActive(false);
        this.gameObject.SetActive(false);
	}

	/// <summary>
	/// Italia counterpart of Boton1, called for ButtonItalia and tied to card 4.
	/// </summary>
	public void Boton4()
	{
        string tempEquipoInicial = Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team-1].Name;
        string tempEquipoFinal = string.Empty;

        if (Singleton<AudioManager>.Instance.effectBoton != null)
        {
            Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectBoton);
        }

        // Matches against LeagueName "Italia" and divisioIta.
        if(Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team-1].Division == divisioIta && Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team-1].LeagueName == "Italia")
		{
			Singleton<GameManager>.Instance.GamePersistentData.Team = tempIIta;
		}
		else
		{
			if(divisioIta == 1) Singleton<GameManager>.Instance.ligaJugador = Singleton<GameManager>.Instance.ligaItaliana1;
			if(divisioIta == 2) Singleton<GameManager>.Instance.ligaJugador = Singleton<GameManager>.Instance.ligaItaliana2;
			if(divisioIta == 3) Singleton<GameManager>.Instance.ligaJugador = Singleton<GameManager>.Instance.ligaItaliana3;
			Singleton<GameManager>.Instance.GamePersistentData.Team = tempIIta;
            tempEquipoFinal = Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team-1].Name;
			SimularLiga();
		}

        MainMenuManager main = GameObject.Find("PanelPrincipal").GetComponent<MainMenuManager>();

        main.UpdateValues();

        // Stores the Italia wage drawn in Show.
        Singleton<GameManager>.Instance.GamePersistentData.GainedCoins = cobraIta;

        Singleton<GameManager>.Instance.GamePersistentData.Aficion = 30.0f;
        Singleton<GameManager>.Instance.GamePersistentData.Entrenador = 30.0f;
        Singleton<GameManager>.Instance.GamePersistentData.Traspasado = true;

        main.botonPlay.SetActive(true);
        main.MostrarBotones();
        popup.ShowTraspasadoPopUp();

        Singleton<GameManager>.Instance.AnalyticsTraspasoSi(tempEquipoInicial, tempEquipoFinal);

        main.panelBloqueBotones.SetActive(false);
        this.gameObject.SetActive(false);
	}

	/// <summary>
	/// España counterpart of Boton1, called for ButtonEspaña and tied to card 5.
	/// </summary>
	public void Boton5()
	{
        string tempEquipoInicial = Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team-1].Name;
        string tempEquipoFinal = string.Empty;

        if (Singleton<AudioManager>.Instance.effectBoton != null)
        {
            Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectBoton);
        }

        // Matches against LeagueName "España" and divisioEsp.
        if(Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team-1].Division == divisioEsp && Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team-1].LeagueName == "España")
		{
			Singleton<GameManager>.Instance.GamePersistentData.Team = tempIEsp;
		}
		else
		{
			if(divisioEsp == 1) Singleton<GameManager>.Instance.ligaJugador = Singleton<GameManager>.Instance.ligaEspanola1;
			if(divisioEsp == 2) Singleton<GameManager>.Instance.ligaJugador = Singleton<GameManager>.Instance.ligaEspanola2;
			if(divisioEsp == 3) Singleton<GameManager>.Instance.ligaJugador = Singleton<GameManager>.Instance.ligaEspanola3;
			Singleton<GameManager>.Instance.GamePersistentData.Team = tempIEsp;
            tempEquipoFinal = Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team-1].Name;
			SimularLiga();
		}

        MainMenuManager main = GameObject.Find("PanelPrincipal").GetComponent<MainMenuManager>();

        main.UpdateValues();

        // Stores the España wage drawn in Show.
        Singleton<GameManager>.Instance.GamePersistentData.GainedCoins = cobraEsp;

        Singleton<GameManager>.Instance.GamePersistentData.Aficion = 30.0f;
        Singleton<GameManager>.Instance.GamePersistentData.Entrenador = 30.0f;
        Singleton<GameManager>.Instance.GamePersistentData.Traspasado = true;

        main.botonPlay.SetActive(true);
        main.MostrarBotones();
        popup.ShowTraspasadoPopUp();

        Singleton<GameManager>.Instance.AnalyticsTraspasoSi(tempEquipoInicial, tempEquipoFinal);

        main.panelBloqueBotones.SetActive(false);
        this.gameObject.SetActive(false);
  	}

  	/// <summary>
  	/// Brings the newly joined league up to the current round by playing every round its club has
  	/// not yet played. Each round has eight fixtures, produced by Partidos.Match1 to Match8 and
  	/// scored through DataTemporalPartidos.SimulateMatch. Only PartidosTotales, the won, drawn and
  	/// lost counts, and Puntos in ligaJugador are changed.
  	/// </summary>
  	void SimularLiga()
  	{
  		// The first round to simulate is one past the club's played count. For example,
  		// PartidosTotales 10 and Jornada 14 give rounds 11, 12 and 13, so 24 matches; with
  		// PartidosTotales 13 or more the loop does not run at all.
  		int partidosTotalesAnteriores = Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team-1].PartidosTotales + 1;

		for(int i = partidosTotalesAnteriores; i < Singleton<GameManager>.Instance.GamePersistentData.Jornada; i++)
		{
			// After MatchN(i), Partidos.local and visitante are read as 1-based positions in
			// ligaJugador, so every index subtracts one. The third SimulateMatch argument matches
			// the golLocalMatchN and golVisitMatchN pair read afterwards.
			Singleton<GameManager>.Instance.Partidos.Match1(i);
			Singleton<GameManager>.Instance.DataTemporalPartidos.SimulateMatch(Singleton<GameManager>.Instance.Partidos.local, Singleton<GameManager>.Instance.Partidos.visitante, 1);

			// Exactly one of the three branches runs per fixture. A win gives 3 points and a draw
			// gives 1 to each side. The loser has its played and lost counts raised. Goals are not
			// added to the table here.
			if(Singleton<GameManager>.Instance.DataTemporalPartidos.golLocalMatch1 > Singleton<GameManager>.Instance.DataTemporalPartidos.golVisitMatch1)  //Victoria Local
			{
				// Both sides have PartidosTotales raised, which keeps the played count equal
				// across the table as rounds are filled in.
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosGanados += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].Puntos += 3;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosPerdidos += 1;
			}
			if(Singleton<GameManager>.Instance.DataTemporalPartidos.golLocalMatch1 < Singleton<GameManager>.Instance.DataTemporalPartidos.golVisitMatch1)  //Victoria Visitante
			{
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosGanados += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].Puntos += 3;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosPerdidos += 1;
			}
			if(Singleton<GameManager>.Instance.DataTemporalPartidos.golLocalMatch1 == Singleton<GameManager>.Instance.DataTemporalPartidos.golVisitMatch1)  //Empate
			{
				// For example, a 2-2 result adds one draw and 1 point to each side.
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosEmpatados += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].Puntos += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosEmpatados += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].Puntos += 1;
			}
			// Fixture 2 of the round, scored from golLocalMatch2 and golVisitMatch2 with the same
			// rules.
			Singleton<GameManager>.Instance.Partidos.Match2(i);
			Singleton<GameManager>.Instance.DataTemporalPartidos.SimulateMatch(Singleton<GameManager>.Instance.Partidos.local, Singleton<GameManager>.Instance.Partidos.visitante, 2);

			if(Singleton<GameManager>.Instance.DataTemporalPartidos.golLocalMatch2 > Singleton<GameManager>.Instance.DataTemporalPartidos.golVisitMatch2)  //Victoria Local
			{
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosGanados += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].Puntos += 3;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosPerdidos += 1;
			}
			if(Singleton<GameManager>.Instance.DataTemporalPartidos.golLocalMatch2 < Singleton<GameManager>.Instance.DataTemporalPartidos.golVisitMatch2)  //Victoria Visitante
			{
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosGanados += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].Puntos += 3;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosPerdidos += 1;
			}
			if(Singleton<GameManager>.Instance.DataTemporalPartidos.golLocalMatch2 == Singleton<GameManager>.Instance.DataTemporalPartidos.golVisitMatch2)  //Empate
			{
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosEmpatados += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].Puntos += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosEmpatados += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].Puntos += 1;
			}
			// Fixture 3 of the round, scored from golLocalMatch3 and golVisitMatch3.
			Singleton<GameManager>.Instance.Partidos.Match3(i);
			Singleton<GameManager>.Instance.DataTemporalPartidos.SimulateMatch(Singleton<GameManager>.Instance.Partidos.local, Singleton<GameManager>.Instance.Partidos.visitante, 3);

			if(Singleton<GameManager>.Instance.DataTemporalPartidos.golLocalMatch3 > Singleton<GameManager>.Instance.DataTemporalPartidos.golVisitMatch3)  //Victoria Local
			{
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosGanados += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].Puntos += 3;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosPerdidos += 1;
			}
			if(Singleton<GameManager>.Instance.DataTemporalPartidos.golLocalMatch3 < Singleton<GameManager>.Instance.DataTemporalPartidos.golVisitMatch3)  //Victoria Visitante
			{
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosGanados += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].Puntos += 3;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosPerdidos += 1;
			}
			if(Singleton<GameManager>.Instance.DataTemporalPartidos.golLocalMatch3 == Singleton<GameManager>.Instance.DataTemporalPartidos.golVisitMatch3)  //Empate
			{
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosEmpatados += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].Puntos += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosEmpatados += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].Puntos += 1;
			}
			// Fixture 4 of the round, scored from golLocalMatch4 and golVisitMatch4.
			Singleton<GameManager>.Instance.Partidos.Match4(i);
			Singleton<GameManager>.Instance.DataTemporalPartidos.SimulateMatch(Singleton<GameManager>.Instance.Partidos.local, Singleton<GameManager>.Instance.Partidos.visitante, 4);

			if(Singleton<GameManager>.Instance.DataTemporalPartidos.golLocalMatch4 > Singleton<GameManager>.Instance.DataTemporalPartidos.golVisitMatch4)  //Victoria Local
			{
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosGanados += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].Puntos += 3;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosPerdidos += 1;
			}
			if(Singleton<GameManager>.Instance.DataTemporalPartidos.golLocalMatch4 < Singleton<GameManager>.Instance.DataTemporalPartidos.golVisitMatch4)  //Victoria Visitante
			{
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosGanados += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].Puntos += 3;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosPerdidos += 1;
			}
			if(Singleton<GameManager>.Instance.DataTemporalPartidos.golLocalMatch4 == Singleton<GameManager>.Instance.DataTemporalPartidos.golVisitMatch4)  //Empate
			{
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosEmpatados += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].Puntos += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosEmpatados += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].Puntos += 1;
			}
			// Fixture 5 of the round, scored from golLocalMatch5 and golVisitMatch5.
			Singleton<GameManager>.Instance.Partidos.Match5(i);
			Singleton<GameManager>.Instance.DataTemporalPartidos.SimulateMatch(Singleton<GameManager>.Instance.Partidos.local, Singleton<GameManager>.Instance.Partidos.visitante, 5);

			if(Singleton<GameManager>.Instance.DataTemporalPartidos.golLocalMatch5 > Singleton<GameManager>.Instance.DataTemporalPartidos.golVisitMatch5)  //Victoria Local
			{
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosGanados += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].Puntos += 3;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosPerdidos += 1;
			}
			if(Singleton<GameManager>.Instance.DataTemporalPartidos.golLocalMatch5 < Singleton<GameManager>.Instance.DataTemporalPartidos.golVisitMatch5)  //Victoria Visitante
			{
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosGanados += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].Puntos += 3;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosPerdidos += 1;
			}
			if(Singleton<GameManager>.Instance.DataTemporalPartidos.golLocalMatch5 == Singleton<GameManager>.Instance.DataTemporalPartidos.golVisitMatch5)  //Empate
			{
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosEmpatados += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].Puntos += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosEmpatados += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].Puntos += 1;
			}
			// Fixture 6 of the round, scored from golLocalMatch6 and golVisitMatch6.
			Singleton<GameManager>.Instance.Partidos.Match6(i);
			Singleton<GameManager>.Instance.DataTemporalPartidos.SimulateMatch(Singleton<GameManager>.Instance.Partidos.local, Singleton<GameManager>.Instance.Partidos.visitante, 6);

			if(Singleton<GameManager>.Instance.DataTemporalPartidos.golLocalMatch6 > Singleton<GameManager>.Instance.DataTemporalPartidos.golVisitMatch6)  //Victoria Local
			{
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosGanados += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].Puntos += 3;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosPerdidos += 1;
			}
			if(Singleton<GameManager>.Instance.DataTemporalPartidos.golLocalMatch6 < Singleton<GameManager>.Instance.DataTemporalPartidos.golVisitMatch6)  //Victoria Visitante
			{
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosGanados += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].Puntos += 3;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosPerdidos += 1;
			}
			if(Singleton<GameManager>.Instance.DataTemporalPartidos.golLocalMatch6 == Singleton<GameManager>.Instance.DataTemporalPartidos.golVisitMatch6)  //Empate
			{
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosEmpatados += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].Puntos += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosEmpatados += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].Puntos += 1;
			}
			// Fixture 7 of the round, scored from golLocalMatch7 and golVisitMatch7.
			Singleton<GameManager>.Instance.Partidos.Match7(i);
			Singleton<GameManager>.Instance.DataTemporalPartidos.SimulateMatch(Singleton<GameManager>.Instance.Partidos.local, Singleton<GameManager>.Instance.Partidos.visitante, 7);

			if(Singleton<GameManager>.Instance.DataTemporalPartidos.golLocalMatch7 > Singleton<GameManager>.Instance.DataTemporalPartidos.golVisitMatch7)  //Victoria Local
			{
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosGanados += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].Puntos += 3;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosPerdidos += 1;
			}
			if(Singleton<GameManager>.Instance.DataTemporalPartidos.golLocalMatch7 < Singleton<GameManager>.Instance.DataTemporalPartidos.golVisitMatch7)  //Victoria Visitante
			{
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosGanados += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].Puntos += 3;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosPerdidos += 1;
			}
			if(Singleton<GameManager>.Instance.DataTemporalPartidos.golLocalMatch7 == Singleton<GameManager>.Instance.DataTemporalPartidos.golVisitMatch7)  //Empate
			{
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosEmpatados += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].Puntos += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosEmpatados += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].Puntos += 1;
			}
			// Fixture 8 closes the round, scored from golLocalMatch8 and golVisitMatch8, before i
			// moves to the next round.
			Singleton<GameManager>.Instance.Partidos.Match8(i);
			Singleton<GameManager>.Instance.DataTemporalPartidos.SimulateMatch(Singleton<GameManager>.Instance.Partidos.local, Singleton<GameManager>.Instance.Partidos.visitante, 8);

			if(Singleton<GameManager>.Instance.DataTemporalPartidos.golLocalMatch8 > Singleton<GameManager>.Instance.DataTemporalPartidos.golVisitMatch8)  //Victoria Local
			{
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosGanados += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].Puntos += 3;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosPerdidos += 1;
			}
			if(Singleton<GameManager>.Instance.DataTemporalPartidos.golLocalMatch8 < Singleton<GameManager>.Instance.DataTemporalPartidos.golVisitMatch8)  //Victoria Visitante
			{
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosGanados += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].Puntos += 3;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosPerdidos += 1;
			}
			if(Singleton<GameManager>.Instance.DataTemporalPartidos.golLocalMatch8 == Singleton<GameManager>.Instance.DataTemporalPartidos.golVisitMatch8)  //Empate
			{
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].PartidosEmpatados += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].Puntos += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosTotales += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].PartidosEmpatados += 1;
				Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].Puntos += 1;
			}
		}
  	}

	/// <summary>
	/// Closes the market without a transfer and reports the cancellation. It uses the main field
	/// cached by Show, so Show must have run on this instance first. presed, tempTeam and any
	/// shield animation state are not reset here.
	/// </summary>
	public void Atras()
	{
        if (Singleton<AudioManager>.Instance.effectBoton != null)
        {
            Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectBoton);
        }

        main.botonPlay.SetActive(true);
        main.panelBloqueBotones.SetActive(false);
        main.MostrarBotones();

        Singleton<GameManager>.Instance.AnalyticsTraspasoCancelado();

        this.gameObject.SetActive(false);
	}

	/// <summary>
	/// botonPais must be the name of a child of PanelBotones. Fichadooo later matches it against
	/// ButtonAlemania, ButtonInglaterra, ButtonFrancia, ButtonEspaña and ButtonItalia, and any
	/// other name confirms nothing. The sound plays on every tap, but presed lets only the first
	/// tap start the animations until BotonNo or a confirmed transfer clears it.
	/// </summary>
	public void DarleAlEscudo(string botonPais)
	{
        if (Singleton<AudioManager>.Instance.effectBoton != null)
        {
            Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectBoton);
        }

        if(!presed)
		{
            tempTeam = botonPais;
            // The spinning glow is the first child of the tapped button. Its Image is stored in
            // giroBrillo for the glow coroutines.
            giroBrillo = this.transform.FindChild("PanelBotones").FindChild(botonPais).GetChild(0).GetComponent<Image>();
			// Position, scale and rotation run as three parallel coroutines. The position
			// coroutine also starts the darkening and the OK and NO slide-in.
			StartCoroutine(AnimPosBoton(botonPais));
			StartCoroutine(AnimScaleBoton(botonPais));
			StartCoroutine(AnimRotBoton(botonPais));
			presed = true;
		}
	}

    /// <summary>
    /// Fades the glow from transparent white to opaque over 1/movSpeed seconds while GiroBrillo
    /// spins it. AnimRotBoton starts it once the shield has finished turning.
    /// </summary>
    IEnumerator AparicionBrillo()
    {
        float currentTime = 0.0f;
        AnimationCurve aparicionBrillo = AnimationCurve.Linear(0, 0, 1, 1);

        Color white = Color.white;
        white.a = 0;
        giroBrillo.color = white;
        giroBrillo.gameObject.SetActive(true);

        // The spin starts together with the fade, so the glow is already turning while it appears.
        StartCoroutine(GiroBrillo());

        while (currentTime < 1.0f)
        {
            currentTime += Time.deltaTime * movSpeed;
            white.a = aparicionBrillo.Evaluate(currentTime);
            giroBrillo.color = white;
            yield return null;
        }
    }

    /// <summary>
    /// Turns the glow a full 360 degrees about Z. Because the timer advances at 0.1 per second of
    /// deltaTime, one turn takes ten seconds.
    /// </summary>
    IEnumerator GiroBrillo()
    {
        float currentTime = 0.0f;
        AnimationCurve animGiro = AnimationCurve.Linear(0, 0, 1, 360);

        while (currentTime < 1.0f)
        {
            currentTime += Time.deltaTime * 0.1f;
            float giroZ = animGiro.Evaluate(currentTime);
            giroBrillo.rectTransform.localEulerAngles = new Vector3(0, 0, giroZ);
            yield return null;
        }

        // presed is only checked at the end of a turn, so after it is cleared the glow finishes
        // its current turn before the loop stops.
        if(presed)
        {
            StartCoroutine(GiroBrillo());
        }
    }

    /// <summary>
    /// Shows the overlay and drives its alpha along oscurecer over 1/movSpeed seconds, keeping the
    /// overlay's own RGB.
    /// </summary>
    IEnumerator OscurecerFondo()
    {
        darkside.gameObject.SetActive(true);
        float currentTime = 0.0f;
        float curveAmount = oscurecer.Evaluate(currentTime);

        Color black = darkside.color;
        black.a = curveAmount;
        darkside.color = black;

        while (currentTime < 1.0f)
        {
            currentTime += Time.deltaTime * movSpeed;
            curveAmount = oscurecer.Evaluate(currentTime);

            black = darkside.color;
            black.a = curveAmount;
            darkside.color = black;

            yield return null;
        }

        yield return null;
    }

    /// <summary>
    /// OK and NO start in the same frame and run on the same timer, so they slide in together.
    /// </summary>
    void AnimacionBotonesConfirmacion()
    {
        StartCoroutine(ApareceBotonNO());
        StartCoroutine(ApareceBotonOK());
    }

	/// <summary>
	/// Slides OK along x at a fixed local y of -710. It is placed at the curve's start value before
	/// the first yield.
	/// </summary>
	IEnumerator ApareceBotonOK()
	{
        float currentTime = 0.0f;
        float curveAmount = animOk.Evaluate(currentTime);
        ok.transform.localPosition = new Vector3(curveAmount, -710, 0);

        while (currentTime < 1.0f)
        {
            currentTime += Time.deltaTime * movSpeed;
            curveAmount = animOk.Evaluate(currentTime);
            ok.transform.localPosition = new Vector3(curveAmount, -710, 0);
            yield return null;
        }
        yield return null;
	}

	/// <summary>
	/// Mirror of ApareceBotonOK with the same curve and timer but x negated; for example, a curve
	/// value of 300 puts NO at -300.
	/// </summary>
	IEnumerator ApareceBotonNO()
	{
        float currentTime = 0.0f;
        float curveAmount = animOk.Evaluate(currentTime);
        no.transform.localPosition = new Vector3(curveAmount * -1, -710, 0);

        while (currentTime < 1.0f)
        {
            currentTime += Time.deltaTime * movSpeed;
            curveAmount = animOk.Evaluate(currentTime);
            no.transform.localPosition = new Vector3(curveAmount * -1, -710, 0);
            yield return null;
        }
        yield return null;
    }

    /// <summary>
    /// Moves the tapped shield from its place to local (0, 120) at z -205. The keys reach their
    /// targets at time 0.75 while the loop runs to 1. When the move ends it starts the shine on the
    /// shield.
    /// </summary>
    IEnumerator AnimPosBoton(string boton)
	{
		Transform botonTrans = transform.FindChild("PanelBotones").FindChild(boton).transform;

		tempTrans = transform.FindChild("PanelBotones").FindChild(boton).transform;
        // Moving the shield to the last sibling draws it above the other shields in the UI
        // hierarchy.
        transform.FindChild("PanelBotones").FindChild(boton).SetAsLastSibling();
		StartCoroutine(OscurecerFondo());
		AnimacionBotonesConfirmacion();

        // Saved so that BackPosBoton can rebuild these exact curves.
        postempX = botonTrans.localPosition.x;
		Keyframe[] kfx = new Keyframe[2];
	    kfx[0].time = 0f;
	    kfx[0].value = postempX;
	    kfx[1].time = 0.75f;
	    kfx[1].value = 0f;
		AnimationCurve animposX = new AnimationCurve(kfx);

		postempY = botonTrans.localPosition.y;
		Keyframe[] kfy = new Keyframe[2];
		kfy[0].value = postempY;
		kfy[0].time = 0f;
		kfy[1].time = 0.75f;
		kfy[1].value = 120f;
		AnimationCurve animposY = new AnimationCurve(kfy);
		
        float currentTime = 0.0f;

        float curveAmountX = animposX.Evaluate(currentTime);
	    float curveAmountY = animposY.Evaluate(currentTime);
        botonTrans.localPosition = new Vector3(curveAmountX, curveAmountY, -205);
        while (currentTime < 1.0f)
        {
            currentTime += Time.deltaTime * movSpeed;
            curveAmountX = animposX.Evaluate(currentTime);
            curveAmountY = animposY.Evaluate(currentTime);
            botonTrans.localPosition = new Vector3(curveAmountX, curveAmountY, -205);
            yield return null;
        }
        // The shine begins only after the move has finished.
        BrilloEscudoEquipo();
        yield return null;
    }

    /// <summary>
    /// Applies uniform scale from escudoEscala on its own scaleSpeed timer, so it can end before or
    /// after the move and rotation.
    /// </summary>
    IEnumerator AnimScaleBoton(string boton)
	{
        float currentTime = 0.0f;
        float curveAmount = escudoEscala.Evaluate(currentTime);
        Transform botonTrans = transform.FindChild("PanelBotones").FindChild(boton).transform;
        botonTrans.localScale = new Vector3(curveAmount, curveAmount, curveAmount);

        while (currentTime < 1.0f)
        {
            currentTime += Time.deltaTime * scaleSpeed;
            curveAmount = escudoEscala.Evaluate(currentTime);
            botonTrans.localScale = new Vector3(curveAmount, curveAmount, curveAmount);
            yield return null;
        }
        yield return null;
    }

    /// <summary>
    /// Turns the shield about Y by escudoRot over 1/movSpeed seconds.
    /// </summary>
    IEnumerator AnimRotBoton(string boton)
	{
		Transform botonTrans = transform.FindChild("PanelBotones").FindChild(boton).transform;
		float currentTime = 0.0f;
        float curveAmount = escudoRot.Evaluate(currentTime);
		botonTrans.localEulerAngles = new Vector3(0, curveAmount, 0);

        while (currentTime < 1.0f)
        {
            currentTime += Time.deltaTime * movSpeed;
            curveAmount = escudoRot.Evaluate(currentTime);
            botonTrans.localEulerAngles = new Vector3(0, curveAmount, 0);
            yield return null;
        }
        // The glow fade-in begins only after the turn is done.
        StartCoroutine(AparicionBrillo());

        yield return null;
    }

    /// <summary>
    /// Starts one shine pass made of a sweep and an alpha fade that share the speedBrillo timer.
    /// </summary>
    void BrilloEscudoEquipo()
    {
        StartCoroutine(MovBrilloEscudoEquipo());
        StartCoroutine(AnimBrilloEscudoEquipo());
    }

    /// <summary>
    /// Re-arms the shine after a pause of Random.Range(2, 4) seconds, which with int arguments is 2
    /// or 3. presed is read before the pause, so if it is cleared during the pause one more pass
    /// still runs, and the check after that pass stops the loop.
    /// </summary>
    IEnumerator RellamarBrilloEscudoEquipo()
    {
        if (presed)
        {
            yield return new WaitForSeconds(Random.Range(2, 4));
            StartCoroutine(MovBrilloEscudoEquipo());
            StartCoroutine(AnimBrilloEscudoEquipo());
        }
    }

    /// <summary>
    /// Sweeps the Brillo object under the shield's Mascara child from x -555 to 555 at y -93 over
    /// 1/speedBrillo seconds.
    /// </summary>
    IEnumerator MovBrilloEscudoEquipo()
    {
        Keyframe[] kfx = new Keyframe[2];
        kfx[0].time = 0f;
        kfx[0].value = -555f;
        kfx[1].time = 1f;
        kfx[1].value = 555f;
        AnimationCurve animposX = new AnimationCurve(kfx);

        float currentTime = 0.0f;
        float curveAmountX = animposX.Evaluate(currentTime);
        tempTrans.FindChild("Mascara").FindChild("Brillo").transform.localPosition = new Vector3(curveAmountX, -93, 0);

        while (currentTime < 1.0f)
        {
            currentTime += Time.deltaTime * speedBrillo;
            curveAmountX = animposX.Evaluate(currentTime);
            tempTrans.FindChild("Mascara").FindChild("Brillo").transform.localPosition = new Vector3(curveAmountX, -93, 0);
            yield return null;
        }
    }

    /// <summary>
    /// Holds the shine alpha at 0.75 for the first three quarters of the pass, then lets it fall to
    /// 0 by the end, so the shine fades as the sweep finishes.
    /// </summary>
    IEnumerator AnimBrilloEscudoEquipo()
    {
        Keyframe[] kfb = new Keyframe[3];
        kfb[0].time = 0f;
        kfb[0].value = 0.75f;
        kfb[1].time = 0.75f;
        kfb[1].value = 0.75f;
        kfb[2].time = 1f;
        kfb[2].value = 0f;
        AnimationCurve animBrillito = new AnimationCurve(kfb);

        float currentTime = 0.0f;
        float curveAmount = animBrillito.Evaluate(currentTime);

        Color white = tempTrans.FindChild("Mascara").FindChild("Brillo").GetComponent<Image>().color;
        white.a = curveAmount;
        tempTrans.FindChild("Mascara").FindChild("Brillo").GetComponent<Image>().color = white;

        while (currentTime < 1.0f)
        {
            currentTime += Time.deltaTime * speedBrillo;
            curveAmount = animBrillito.Evaluate(currentTime);

            white = tempTrans.FindChild("Mascara").FindChild("Brillo").GetComponent<Image>().color;
            white.a = curveAmount;
            tempTrans.FindChild("Mascara").FindChild("Brillo").GetComponent<Image>().color = white;
            yield return null;
        }
        // The re-arm is chained only from this coroutine, so each pass schedules exactly one
        // follow-up.
        StartCoroutine(RellamarBrilloEscudoEquipo());
    }

    /// <summary>
    /// Confirms the tapped offer by playing the sign-up sound, the effect and the delayed transfer
    /// in Fichadooo, while OK and NO slide back out. The shield, overlay and glow are not reversed
    /// here; the panel is closed by the Boton method instead.
    /// </summary>
    public void BotonOK()
    {
        if (Singleton<AudioManager>.Instance.effectBoton != null)
        {
            Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectFichaje);
        }
        StartCoroutine(Fichadooo());
        StartCoroutine(BackApareceBotonNO());
        StartCoroutine(BackApareceBotonOK());
    }
    IEnumerator Fichadooo()
    {
        vfxFichado.Play();
        // The transfer is applied 1.5 seconds after the effect starts.
        yield return new WaitForSeconds(1.5f);
        // The panel closes on the transfer, so a later visit to the market can pick a club again.
        presed = false;
        // Inglaterra maps to Boton3 and Francia to Boton2, the same order in which Show fills
        // cards 2 and 3. An unknown name applies nothing, although presed has already been
        // cleared.
        switch (tempTeam)
        {
            case "ButtonAlemania":
                Boton1();
                break;
            case "ButtonInglaterra":
                Boton3();
                break;
            case "ButtonFrancia":
                Boton2();
                break;
            case "ButtonEspaña":
                Boton5();
                break;
            case "ButtonItalia":
                Boton4();
                break;
        }
    }

    /// <summary>
    /// Declines the tapped offer by starting every reverse animation at once and clearing presed,
    /// which lets the spin and shine loops stop at their next check.
    /// </summary>
    public void BotonNo()
    {
        if (Singleton<AudioManager>.Instance.effectBoton != null)
        {
            Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectBoton);
        }
        StartCoroutine(BackPosBoton());
		StartCoroutine(BackRotBoton());
		StartCoroutine(BackScaleBoton());
		StartCoroutine(BackApareceBotonNO());
        StartCoroutine(BackApareceBotonOK());
        StartCoroutine(BackOscurecerFondo());
        StartCoroutine(DesaparicionBrillo());
        // Cleared immediately, so a new shield tap can start while the reverse animations are
        // still running.
        presed = false;
	}

    /// <summary>
    /// Fades the glow from opaque to clear five times faster than the fade-in (movSpeed 2 gives 0.1
    /// s), then hides it.
    /// </summary>
    IEnumerator DesaparicionBrillo()
    {
        float currentTime = 0.0f;
        AnimationCurve desaparicionBrillo = AnimationCurve.Linear(0, 1, 1, 0);

        Color white = Color.white;
        white.a = 1;
        giroBrillo.color = white;
        while (currentTime < 1.0f)
        {
            currentTime += Time.deltaTime * movSpeed * 5f;
            white.a = desaparicionBrillo.Evaluate(currentTime);
            giroBrillo.color = white;
            yield return null;
        }
        giroBrillo.gameObject.SetActive(false);
    }

    /// <summary>
    /// Rebuilds the forward curves from postempX and postempY and runs time from 1 down to 0,
    /// carrying the shield back while it sits at z -1000.
    /// </summary>
    IEnumerator BackPosBoton()
	{
        Keyframe[] kfx = new Keyframe[2];
        kfx[0].time = 0f;
        kfx[0].value = postempX;
        kfx[1].time = 0.75f;
        kfx[1].value = 0f;
        AnimationCurve animposX = new AnimationCurve(kfx);

        Keyframe[] kfy = new Keyframe[2];
        kfy[0].value = postempY;
        kfy[0].time = 0f;
        kfy[1].time = 0.75f;
        kfy[1].value = 120f;
        AnimationCurve animposY = new AnimationCurve(kfy);
		
        float currentTime = 1.0f;

        float curveAmountX = animposX.Evaluate(currentTime);
        float curveAmountY = animposY.Evaluate(currentTime);
        tempTrans.localPosition = new Vector3(curveAmountX, curveAmountY, -1000);

        while (currentTime > 0.0f)
        {
            currentTime -= Time.deltaTime * movSpeed;
            curveAmountX = animposX.Evaluate(currentTime);
            curveAmountY = animposY.Evaluate(currentTime);
            tempTrans.localPosition = new Vector3(curveAmountX, curveAmountY, -1000);
            yield return null;
        }

        // The final placement uses the x and y last evaluated at a time just below 0, and sets z
        // to 0.
        tempTrans.localPosition = new Vector3(curveAmountX, curveAmountY, 0);
        // Puts the shield first among its siblings, which need not be the index it had before the
        // tap.
        tempTrans.SetAsFirstSibling();
        yield return null;
    }

    /// <summary>
    /// Plays escudoEscala backwards from time 1 on the scaleSpeed timer.
    /// </summary>
    IEnumerator BackScaleBoton()
	{
        float currentTime = 1.0f;
        float curveAmount = escudoEscala.Evaluate(currentTime);
        tempTrans.localScale = new Vector3(curveAmount, curveAmount, curveAmount);

        while (currentTime > 0.0f)
        {
            currentTime -= Time.deltaTime * scaleSpeed;
            curveAmount = escudoEscala.Evaluate(currentTime);
            tempTrans.localScale = new Vector3(curveAmount, curveAmount, curveAmount);
            yield return null;
        }
        yield return null;
    }

    /// <summary>
    /// Plays escudoRot backwards from time 1, returning the shield's Y angle toward the curve's
    /// start value.
    /// </summary>
    IEnumerator BackRotBoton()
	{
        float currentTime = 1.0f;
        float curveAmount = escudoRot.Evaluate(currentTime);
        tempTrans.localEulerAngles = new Vector3(0, curveAmount, 0);

        while (currentTime > 0.0f)
        {
            currentTime -= Time.deltaTime * movSpeed;
            curveAmount = escudoRot.Evaluate(currentTime);
            tempTrans.localEulerAngles = new Vector3(0, curveAmount, 0);
            yield return null;
        }
        yield return null;
    }

    /// <summary>
    /// Runs the overlay alpha along oscurecer from time 1 to 0, then deactivates the overlay.
    /// </summary>
    IEnumerator BackOscurecerFondo()
    {
        float currentTime = 1.0f;
        float curveAmount = oscurecer.Evaluate(currentTime);

        Color black = darkside.color;
        black.a = curveAmount;
        darkside.color = black;

        while (currentTime > 0.0f)
        {
            currentTime -= Time.deltaTime * movSpeed;
            curveAmount = oscurecer.Evaluate(currentTime);

            black = darkside.color;
            black.a = curveAmount;
            darkside.color = black;
            yield return null;
        }
        darkside.gameObject.SetActive(false);
        yield return null;
    }

    /// <summary>
    /// Slides OK back along animOk from time 1 to 0 at y -710.
    /// </summary>
    IEnumerator BackApareceBotonOK()
    {
        float currentTime = 1.0f;
        float curveAmount = animOk.Evaluate(currentTime);
        ok.transform.localPosition = new Vector3(curveAmount, -710, 0);

        while (currentTime > 0.0f)
        {
            currentTime -= Time.deltaTime * movSpeed;
            curveAmount = animOk.Evaluate(currentTime);
            ok.transform.localPosition = new Vector3(curveAmount, -710, 0);
            yield return null;
        }
        yield return null;
    }

    /// <summary>
    /// Slides NO back along the negated animOk from time 1 to 0.
    /// </summary>
    IEnumerator BackApareceBotonNO()
    {
		float currentTime = 1.0f;
		float curveAmount = animOk.Evaluate(currentTime);
		no.transform.localPosition = new Vector3(curveAmount * -1, -710, 0);

        while (currentTime > 0.0f)
        {
            currentTime -= Time.deltaTime * movSpeed;
            curveAmount = animOk.Evaluate(currentTime);
            no.transform.localPosition = new Vector3(curveAmount * -1, -710, 0);
            yield return null;
        }
        yield return null;
    }

    /// <summary>
    /// Empty; the panel sets itself up in Show instead.
    /// </summary>
    void Start()
    {
	}
	
	void Update()
    {
	}
}
