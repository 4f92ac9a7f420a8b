/*
 * Runs the new-game start screen in two stages: entering a name and shirt number, then choosing
 * one of five offered clubs through animated crest buttons. Start draws one random team key from
 * each of five 16-key blocks and fills the five offer cards from TeamsDB, but the card order is
 * not the opcion order. Pressing a crest starts parallel coroutines that raise it, dim the
 * background and slide in OK/NO buttons. NO plays the same curves backwards. OK waits for a
 * particle burst and then calls the BotonEquipo method matched to the pressed button's name, which
 * loads all leagues, sets the player's team and league, and opens the tutorial. The fields presed,
 * tempTeam, tempTrans and postempX/Y carry the pressed crest's state between the forward and
 * backward animations.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;


public class PanelInicioJuego : MonoBehaviour
{
    public GameObject panelNombre;
    public GameObject inputNombre;
    public GameObject inputDorsal;
    public float ratioAparicionEstrellas;
    public GameObject estrellita;
    public float estrellitaSpeed;

    /// <summary>
    /// Step counter for ButtonOk: 0 while the name is being typed, 1 once the name is stored and
    /// the shirt-number field is shown. It is never reset, so every later press runs the
    /// shirt-number branch again.
    /// </summary>
    private int veces = 0;

    public Text mensajeDeInput;
    public Text nombre;
    public Text dorsal;

    public Text bienvenida;

    public Text equipo1;
    public Text equipo1Sueldo;
    public Text equipo1Division;
    public Image team1;
    public Text equipo2;
    public Text equipo2Sueldo;
    public Text equipo2Division;
    public Image team2;
    public Text equipo3;
    public Text equipo3Sueldo;
    public Text equipo3Division;
    public Image team3;
    public Text equipo4;
    public Text equipo4Sueldo;
    public Text equipo4Division;
    public Image team4;
    public Text equipo5;
    public Text equipo5Sueldo;
    public Text equipo5Division;
    public Image team5;

    /// <summary>
    /// Team keys drawn in EquiposInteresados, one per block: opcion1 33–48, opcion2 81–96, opcion3
    /// 129–144, opcion4 177–192, opcion5 225–240. Each range is exactly one 16-team block written
    /// by GuardarDataEquipos, and BotonEquipoN turns opcionN back into a 1–16 position inside it.
    /// </summary>
    public int opcion1;
    public int opcion2;
    public int opcion3;
    public int opcion4;
    public int opcion5;
    public CreacionPersonaje creacionPersonaje;
    public TutorialInicio tutoInicio;



    public GameObject panelBotones;
    public GameObject panelTextoFichajes;
    public MainMenuManager mainmenu;
    public Image brillo;
    public AnimationCurve animacionBrilloBoton;
    public AnimationCurve animacionBrilloMoverX;
    public AnimationCurve animacionBrilloMoverY;
    public float speedBrillo;
    public AnimationCurve escudoEscala;
    public AnimationCurve escudoRot;
    public AnimationCurve oscurecer;
    /// <summary>
    /// Local x and y of the pressed crest before it moved, saved by AnimPosBoton so BackPosBoton
    /// can rebuild the same curves and bring the crest back there.
    /// </summary>
    private float postempX;
    private float postempY;
    /// <summary>
    /// Transform of the crest currently raised. AnimPosBoton sets it, and every Back* coroutine and
    /// the crest shine read it, so those can only run after a crest has been pressed.
    /// </summary>
    private Transform tempTrans;


    /// <summary>
    /// Name of the pressed crest button as passed to DarleAlEscudo; Fichadooo switches on it to
    /// choose which BotonEquipo method commits the signing.
    /// </summary>
    private string tempTeam;

    public float movSpeed;
    public float scaleSpeed;
    public float rotSpeed;

    public Image darkside;
    public AnimationCurve animOk;
    public GameObject ok;
    public GameObject no;

    /// <summary>
    /// True from a crest press until BotonNo. It blocks a second crest press and keeps both the
    /// spinning glow and the crest shine looping.
    /// </summary>
    private bool presed = false;

    public ParticleSystem vfxFichado;


    /// <summary>
    /// Image on the first child of the pressed crest, faded in, spun and faded out by
    /// AparicionBrillo, GiroBrillo and DesaparicionBrillo.
    /// </summary>
    private Image brilloGiro;

    /// <summary>
    /// Each press of the name panel's confirm button advances one step. The first press stores the
    /// typed name and swaps the name field for the shirt-number field. A later press with a valid
    /// number stores it as two digits, closes the panel, opens character creation and builds the
    /// welcome text. The name is saved with no check, so an empty name is accepted.
    /// </summary>
    public void ButtonOk()
    {
        // Audio
        if (Singleton<AudioManager>.Instance.effectBoton != null)
        {
            Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectBoton);
        }
        if (veces == 0)
        {
            Singleton<GameManager>.Instance.GamePersistentData.Nombre = nombre.text;
            inputNombre.SetActive(false);
            inputDorsal.SetActive(true);
            mensajeDeInput.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Inicio.Dorsal");
            veces = 1;
        }
        else if (veces == 1)
        {
            // An empty shirt number, or one whose first two characters are not digits, leaves the
            // step open for another try. Only the first two characters
            // are read. One digit, as "7", stores 7 on the right and 10 on the left. Two digits,
            // as "23", store 3 on the right and 2 on the left.
            string dorsalString = dorsal.text;
            if (dorsalString.Length == 0 || !char.IsAsciiDigit(dorsalString[0]) || (dorsalString.Length > 1 && !char.IsAsciiDigit(dorsalString[1])))
                return;
            string dorsalDerecha = dorsalString[0].ToString();
            string dorsalIzquierda = "10";
            if (dorsalString.Length > 1)
            {
                dorsalDerecha = dorsalString[1].ToString();
                dorsalIzquierda = dorsalString[0].ToString();
            }
            // Convert.ToInt32 always parses here, because the guard above let through only single
            // ASCII digits, and the left part may also be the literal "10".
            Singleton<GameManager>.Instance.GamePersistentData.DorsalDerecha = Convert.ToInt32(dorsalDerecha);
            Singleton<GameManager>.Instance.GamePersistentData.DorsalIzquierda = Convert.ToInt32(dorsalIzquierda);
            panelNombre.SetActive(false);
            creacionPersonaje.Show();
            // The localized format receives "\n" as argument 0 and the upper-cased name followed
            // by ", " as argument 1; where each lands depends on the localized string. For the
            // name "abc", argument 1 is "ABC, ".
            bienvenida.text = string.Format(Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Menu.Inicio.Bienvenida"), "\n", Singleton<GameManager>.Instance.GamePersistentData.Nombre.ToUpper() + ", ");
        }
    }

    /// <summary>
    /// Random.Range with int arguments excludes the upper bound, so Range(33, 49) yields 33 to 48:
    /// sixteen keys, the same block GuardarDataEquipos writes into ligaEspanola3. The other four
    /// calls land in the blocks written into ligaAlemana3, ligaFrancesa3, ligaItaliana3 and
    /// ligaInglesa3 in that order.
    /// </summary>
    private void EquiposInteresados()
    {
        opcion1 = UnityEngine.Random.Range(33, 49);
        opcion2 = UnityEngine.Random.Range(81, 97);
        opcion3 = UnityEngine.Random.Range(129, 145);
        opcion4 = UnityEngine.Random.Range(177, 193);
        opcion5 = UnityEngine.Random.Range(225, 241);
    }

    /// <summary>
    /// Starts the endless corner-shine loop, finds the main menu manager, draws the five offers and
    /// fills the five offer cards. Card order differs from opcion order: card 1 shows opcion2, card
    /// 2 opcion3, card 3 opcion5, card 4 opcion4 and card 5 opcion1, matching the country labels in
    /// the comments below.
    /// </summary>
    void Start()
    {
        StartCoroutine(AnimacionBoton());
        // GameObject.Find only sees active objects, so the object named PanelPrincipal must be
        // active when Start runs, or GetComponent is called on null and throws.
        mainmenu = GameObject.Find("PanelPrincipal").GetComponent<MainMenuManager>();
        EquiposInteresados();
        Singleton<GameManager>.Instance.GamePersistentData.Traspasado = false;

        // ----------  EQUIPO 1 (ALEMÁN)   --------------
        //Asignamos nombre y división de los equipos.
        equipo1.text = TeamsDB.GetTeamName("name", (opcion2).ToString()).ToUpper();
        // The division label is the localized Inicio.Division text, a space, then the division
        // TeamsDB returns for the same key as the name.
        equipo1Division.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Inicio.Division") + " " + TeamsDB.GetTeamDivision("division", (opcion2).ToString());
        // The offered salary label is fixed at "20", the same amount BotonEquipoN later writes to
        // GainedCoins.
        equipo1Sueldo.text = "20";

        // Scans every kit in GameManager.equipaciones for the one whose name equals this team's
        // local kit and shows its icon. There is no break, so the last match wins; with no match
        // the card keeps the sprite it already had.
        for (int i = 0; i < Singleton<GameManager>.Instance.equipaciones.Length; i++)
        {
            if (Singleton<GameManager>.Instance.equipaciones[i].name == TeamsDB.GetTeamLocalEquip("equipLocal", (opcion2).ToString()))
            {
                team1.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
            }
        }

        //----------- EQUIPO 2 (FRANCES)------------
        equipo2.text = TeamsDB.GetTeamName("name", (opcion3).ToString()).ToUpper();
        equipo2Division.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Inicio.Division") + " " + TeamsDB.GetTeamDivision("division", (opcion3).ToString());
        equipo2Sueldo.text = "20";

        for (int i = 0; i < Singleton<GameManager>.Instance.equipaciones.Length; i++)
        {
            if (Singleton<GameManager>.Instance.equipaciones[i].name == TeamsDB.GetTeamLocalEquip("equipLocal", (opcion3).ToString()))
            {
                team2.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
            }
        }

        //------------ EQUIPO 3 (INGLÉS) -------------
        equipo3.text = TeamsDB.GetTeamName("name", (opcion5).ToString()).ToUpper();
        // Card 3 is filled from opcion5, the block that BotonEquipo5 and ligaInglesa3 use, not
        // from opcion3.
        equipo3Division.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Inicio.Division") + " " + TeamsDB.GetTeamDivision("division", (opcion5).ToString());
        equipo3Sueldo.text = "20";
        for (int i = 0; i < Singleton<GameManager>.Instance.equipaciones.Length; i++)
        {
            if (Singleton<GameManager>.Instance.equipaciones[i].name == TeamsDB.GetTeamLocalEquip("equipLocal", (opcion5).ToString()))
            {
                team3.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
            }
        }

        //------------ EQUIPO 4 (ITALIANO) -------------
        equipo4.text = TeamsDB.GetTeamName("name", (opcion4).ToString()).ToUpper();
        // Card 4 and opcion4 line up, both tied to the block that BotonEquipo4 stores into
        // ligaItaliana3.
        equipo4Division.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Inicio.Division") + " " + TeamsDB.GetTeamDivision("division", (opcion4).ToString());
        equipo4Sueldo.text = "20";
        for (int i = 0; i < Singleton<GameManager>.Instance.equipaciones.Length; i++)
        {
            if (Singleton<GameManager>.Instance.equipaciones[i].name == TeamsDB.GetTeamLocalEquip("equipLocal", (opcion4).ToString()))
            {
                team4.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
            }
        }

        //------------ EQUIPO 5 (CASTELLANA) -------------
        equipo5.text = TeamsDB.GetTeamName("name", (opcion1).ToString()).ToUpper();
        // Card 5 is filled from opcion1, the block that BotonEquipo1 and ligaEspanola3 use.
        equipo5Division.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Inicio.Division") + " " + TeamsDB.GetTeamDivision("division", (opcion1).ToString());
        equipo5Sueldo.text = "20";
        for (int i = 0; i < Singleton<GameManager>.Instance.equipaciones.Length; i++)
        {
            if (Singleton<GameManager>.Instance.equipaciones[i].name == TeamsDB.GetTeamLocalEquip("equipLocal", (opcion1).ToString()))
            {
                team5.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
            }
        }
    }

    /// <summary>
    /// Copies 240 teams from TeamsDB into fifteen GameManager league arrays of 16 each, keyed 1 to
    /// 240 in order: ligaEspanola1–3 take 1–48, ligaAlemana1–3 49–96, ligaFrancesa1–3 97–144,
    /// ligaItaliana1–3 145–192 and ligaInglesa1–3 193–240. Each array needs at least 16 entries.
    /// Every BotonEquipo method calls this first, before pointing ligaJugador at one of these
    /// leagues.
    /// </summary>
    public void GuardarDataEquipos()
    {
        // TeamsDB is queried with the key as a string, while the Key field keeps the number; in
        // this first block the key runs 1 to 16 as i runs 0 to 15, so key = i + 1.
        int key = 1;
        for (int i = 0; i < 16; i++)
        {
            Singleton<GameManager>.Instance.ligaEspanola1[i].Name = TeamsDB.GetTeamName("name", key.ToString());
            Singleton<GameManager>.Instance.ligaEspanola1[i].TeamValue = TeamsDB.GetTeamValue("value", key.ToString());
            Singleton<GameManager>.Instance.ligaEspanola1[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", key.ToString());
            Singleton<GameManager>.Instance.ligaEspanola1[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", key.ToString());
            Singleton<GameManager>.Instance.ligaEspanola1[i].Division = TeamsDB.GetTeamDivision("division", key.ToString());
            Singleton<GameManager>.Instance.ligaEspanola1[i].LeagueName = TeamsDB.GetTeamCountry("pais", key.ToString());
            Singleton<GameManager>.Instance.ligaEspanola1[i].Key = key;
            key++;
        }

        // Each block starts 16 after the previous one, so block n (counting from 0) covers keys
        // 16n+1 to 16n+16. Here n = 2 gives 33–48, the range opcion1 is drawn from.
        key = 17;
        for (int i = 0; i < 16; i++)
        {
            Singleton<GameManager>.Instance.ligaEspanola2[i].Name = TeamsDB.GetTeamName("name", key.ToString());
            Singleton<GameManager>.Instance.ligaEspanola2[i].TeamValue = TeamsDB.GetTeamValue("value", key.ToString());
            Singleton<GameManager>.Instance.ligaEspanola2[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", key.ToString());
            Singleton<GameManager>.Instance.ligaEspanola2[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", key.ToString());
            Singleton<GameManager>.Instance.ligaEspanola2[i].Division = TeamsDB.GetTeamDivision("division", key.ToString());
            Singleton<GameManager>.Instance.ligaEspanola2[i].LeagueName = TeamsDB.GetTeamCountry("pais", key.ToString());
            Singleton<GameManager>.Instance.ligaEspanola2[i].Key = key;
            key++;
        }

        key = 33;
        for (int i = 0; i < 16; i++)
        {
            Singleton<GameManager>.Instance.ligaEspanola3[i].Name = TeamsDB.GetTeamName("name", key.ToString());
            Singleton<GameManager>.Instance.ligaEspanola3[i].TeamValue = TeamsDB.GetTeamValue("value", key.ToString());
            Singleton<GameManager>.Instance.ligaEspanola3[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", key.ToString());
            Singleton<GameManager>.Instance.ligaEspanola3[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", key.ToString());
            Singleton<GameManager>.Instance.ligaEspanola3[i].Division = TeamsDB.GetTeamDivision("division", key.ToString());
            Singleton<GameManager>.Instance.ligaEspanola3[i].LeagueName = TeamsDB.GetTeamCountry("pais", key.ToString());
            Singleton<GameManager>.Instance.ligaEspanola3[i].Key = key;
            key++;
        }

        key = 49;
        for (int i = 0; i < 16; i++)
        {
            Singleton<GameManager>.Instance.ligaAlemana1[i].Name = TeamsDB.GetTeamName("name", key.ToString());
            Singleton<GameManager>.Instance.ligaAlemana1[i].TeamValue = TeamsDB.GetTeamValue("value", key.ToString());
            Singleton<GameManager>.Instance.ligaAlemana1[i].Division = TeamsDB.GetTeamDivision("division", key.ToString());
            Singleton<GameManager>.Instance.ligaAlemana1[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", key.ToString());
            Singleton<GameManager>.Instance.ligaAlemana1[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", key.ToString());
            Singleton<GameManager>.Instance.ligaAlemana1[i].LeagueName = TeamsDB.GetTeamCountry("pais", key.ToString());
            Singleton<GameManager>.Instance.ligaAlemana1[i].Key = key;
            key++;
        }

        key = 65;
        for (int i = 0; i < 16; i++)
        {
            Singleton<GameManager>.Instance.ligaAlemana2[i].Name = TeamsDB.GetTeamName("name", key.ToString());
            Singleton<GameManager>.Instance.ligaAlemana2[i].TeamValue = TeamsDB.GetTeamValue("value", key.ToString());
            Singleton<GameManager>.Instance.ligaAlemana2[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", key.ToString());
            Singleton<GameManager>.Instance.ligaAlemana2[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", key.ToString());
            Singleton<GameManager>.Instance.ligaAlemana2[i].Division = TeamsDB.GetTeamDivision("division", key.ToString());
            Singleton<GameManager>.Instance.ligaAlemana2[i].LeagueName = TeamsDB.GetTeamCountry("pais", key.ToString());
            Singleton<GameManager>.Instance.ligaAlemana2[i].Key = key;
            key++;
        }

        // Keys 81–96, the range opcion2 is drawn from, so BotonEquipo2 finds its team in
        // ligaAlemana3.
        key = 81;
        for (int i = 0; i < 16; i++)
        {
            Singleton<GameManager>.Instance.ligaAlemana3[i].Name = TeamsDB.GetTeamName("name", key.ToString());
            Singleton<GameManager>.Instance.ligaAlemana3[i].TeamValue = TeamsDB.GetTeamValue("value", key.ToString());
            Singleton<GameManager>.Instance.ligaAlemana3[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", key.ToString());
            Singleton<GameManager>.Instance.ligaAlemana3[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", key.ToString());
            Singleton<GameManager>.Instance.ligaAlemana3[i].Division = TeamsDB.GetTeamDivision("division", key.ToString());
            Singleton<GameManager>.Instance.ligaAlemana3[i].LeagueName = TeamsDB.GetTeamCountry("pais", key.ToString());
            Singleton<GameManager>.Instance.ligaAlemana3[i].Key = key;
            key++;
        }

        key = 97;
        for (int i = 0; i < 16; i++)
        {
            Singleton<GameManager>.Instance.ligaFrancesa1[i].Name = TeamsDB.GetTeamName("name", key.ToString());
            Singleton<GameManager>.Instance.ligaFrancesa1[i].TeamValue = TeamsDB.GetTeamValue("value", key.ToString());
            Singleton<GameManager>.Instance.ligaFrancesa1[i].Division = TeamsDB.GetTeamDivision("division", key.ToString());
            Singleton<GameManager>.Instance.ligaFrancesa1[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", key.ToString());
            Singleton<GameManager>.Instance.ligaFrancesa1[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", key.ToString());
            Singleton<GameManager>.Instance.ligaFrancesa1[i].LeagueName = TeamsDB.GetTeamCountry("pais", key.ToString());
            Singleton<GameManager>.Instance.ligaFrancesa1[i].Key = key;
            key++;
        }

        key = 113;
        for (int i = 0; i < 16; i++)
        {
            Singleton<GameManager>.Instance.ligaFrancesa2[i].Name = TeamsDB.GetTeamName("name", key.ToString());
            Singleton<GameManager>.Instance.ligaFrancesa2[i].TeamValue = TeamsDB.GetTeamValue("value", key.ToString());
            Singleton<GameManager>.Instance.ligaFrancesa2[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", key.ToString());
            Singleton<GameManager>.Instance.ligaFrancesa2[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", key.ToString());
            Singleton<GameManager>.Instance.ligaFrancesa2[i].Division = TeamsDB.GetTeamDivision("division", key.ToString());
            Singleton<GameManager>.Instance.ligaFrancesa2[i].LeagueName = TeamsDB.GetTeamCountry("pais", key.ToString());
            Singleton<GameManager>.Instance.ligaFrancesa2[i].Key = key;
            key++;
        }

        // Keys 129–144, the range of opcion3, stored into ligaFrancesa3.
        key = 129;
        for (int i = 0; i < 16; i++)
        {
            Singleton<GameManager>.Instance.ligaFrancesa3[i].Name = TeamsDB.GetTeamName("name", key.ToString());
            Singleton<GameManager>.Instance.ligaFrancesa3[i].TeamValue = TeamsDB.GetTeamValue("value", key.ToString());
            Singleton<GameManager>.Instance.ligaFrancesa3[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", key.ToString());
            Singleton<GameManager>.Instance.ligaFrancesa3[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", key.ToString());
            Singleton<GameManager>.Instance.ligaFrancesa3[i].Division = TeamsDB.GetTeamDivision("division", key.ToString());
            Singleton<GameManager>.Instance.ligaFrancesa3[i].LeagueName = TeamsDB.GetTeamCountry("pais", key.ToString());
            Singleton<GameManager>.Instance.ligaFrancesa3[i].Key = key;
            key++;
        }

        key = 145;
        for (int i = 0; i < 16; i++)
        {
            Singleton<GameManager>.Instance.ligaItaliana1[i].Name = TeamsDB.GetTeamName("name", key.ToString());
            Singleton<GameManager>.Instance.ligaItaliana1[i].TeamValue = TeamsDB.GetTeamValue("value", key.ToString());
            Singleton<GameManager>.Instance.ligaItaliana1[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", key.ToString());
            Singleton<GameManager>.Instance.ligaItaliana1[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", key.ToString());
            Singleton<GameManager>.Instance.ligaItaliana1[i].Division = TeamsDB.GetTeamDivision("division", key.ToString());
            Singleton<GameManager>.Instance.ligaItaliana1[i].LeagueName = TeamsDB.GetTeamCountry("pais", key.ToString());
            Singleton<GameManager>.Instance.ligaItaliana1[i].Key = key;
            key++;
        }

        key = 161;
        for (int i = 0; i < 16; i++)
        {
            Singleton<GameManager>.Instance.ligaItaliana2[i].Name = TeamsDB.GetTeamName("name", key.ToString());
            Singleton<GameManager>.Instance.ligaItaliana2[i].TeamValue = TeamsDB.GetTeamValue("value", key.ToString());
            Singleton<GameManager>.Instance.ligaItaliana2[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", key.ToString());
            Singleton<GameManager>.Instance.ligaItaliana2[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", key.ToString());
            Singleton<GameManager>.Instance.ligaItaliana2[i].Division = TeamsDB.GetTeamDivision("division", key.ToString());
            Singleton<GameManager>.Instance.ligaItaliana2[i].LeagueName = TeamsDB.GetTeamCountry("pais", key.ToString());
            Singleton<GameManager>.Instance.ligaItaliana2[i].Key = key;
            key++;
        }

        // Keys 177–192, the range of opcion4, stored into ligaItaliana3.
        key = 177;
        for (int i = 0; i < 16; i++)
        {
            Singleton<GameManager>.Instance.ligaItaliana3[i].Name = TeamsDB.GetTeamName("name", key.ToString());
            Singleton<GameManager>.Instance.ligaItaliana3[i].TeamValue = TeamsDB.GetTeamValue("value", key.ToString());
            Singleton<GameManager>.Instance.ligaItaliana3[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", key.ToString());
            Singleton<GameManager>.Instance.ligaItaliana3[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", key.ToString());
            Singleton<GameManager>.Instance.ligaItaliana3[i].Division = TeamsDB.GetTeamDivision("division", key.ToString());
            Singleton<GameManager>.Instance.ligaItaliana3[i].LeagueName = TeamsDB.GetTeamCountry("pais", key.ToString());
            Singleton<GameManager>.Instance.ligaItaliana3[i].Key = key;
            key++;
        }

        key = 193;
        for (int i = 0; i < 16; i++)
        {
            Singleton<GameManager>.Instance.ligaInglesa1[i].Name = TeamsDB.GetTeamName("name", key.ToString());
            Singleton<GameManager>.Instance.ligaInglesa1[i].TeamValue = TeamsDB.GetTeamValue("value", key.ToString());
            Singleton<GameManager>.Instance.ligaInglesa1[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", key.ToString());
            Singleton<GameManager>.Instance.ligaInglesa1[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", key.ToString());
            Singleton<GameManager>.Instance.ligaInglesa1[i].Division = TeamsDB.GetTeamDivision("division", key.ToString());
            Singleton<GameManager>.Instance.ligaInglesa1[i].LeagueName = TeamsDB.GetTeamCountry("pais", key.ToString());
            Singleton<GameManager>.Instance.ligaInglesa1[i].Key = key;
            key++;
        }

        key = 209;
        for (int i = 0; i < 16; i++)
        {
            Singleton<GameManager>.Instance.ligaInglesa2[i].Name = TeamsDB.GetTeamName("name", key.ToString());
            Singleton<GameManager>.Instance.ligaInglesa2[i].TeamValue = TeamsDB.GetTeamValue("value", key.ToString());
            Singleton<GameManager>.Instance.ligaInglesa2[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", key.ToString());
            Singleton<GameManager>.Instance.ligaInglesa2[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", key.ToString());
            Singleton<GameManager>.Instance.ligaInglesa2[i].Division = TeamsDB.GetTeamDivision("division", key.ToString());
            Singleton<GameManager>.Instance.ligaInglesa2[i].LeagueName = TeamsDB.GetTeamCountry("pais", key.ToString());
            Singleton<GameManager>.Instance.ligaInglesa2[i].Key = key;
            key++;
        }

        // Keys 225–240, the range of opcion5; this last block means TeamsDB must answer for keys
        // up to 240.
        key = 225;
        for (int i = 0; i < 16; i++)
        {
            Singleton<GameManager>.Instance.ligaInglesa3[i].Name = TeamsDB.GetTeamName("name", key.ToString());
            Singleton<GameManager>.Instance.ligaInglesa3[i].TeamValue = TeamsDB.GetTeamValue("value", key.ToString());
            Singleton<GameManager>.Instance.ligaInglesa3[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", key.ToString());
            Singleton<GameManager>.Instance.ligaInglesa3[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", key.ToString());
            Singleton<GameManager>.Instance.ligaInglesa3[i].Division = TeamsDB.GetTeamDivision("division", key.ToString());
            Singleton<GameManager>.Instance.ligaInglesa3[i].LeagueName = TeamsDB.GetTeamCountry("pais", key.ToString());
            Singleton<GameManager>.Instance.ligaInglesa3[i].Key = key;
            key++;
        }
        // SaveLigas runs only after all fifteen blocks are filled, so it always receives the
        // complete set written above.
        Singleton<GameManager>.Instance.SaveLigas();
    }

    /// <summary>
    /// Commits the offer from the Spanish block. It reloads all leagues, stores the team's 1-based
    /// position within keys 33–48, sets 20 coins, makes ligaEspanola3 the player's league,
    /// refreshes the main menu, hides the offer panels and opens the start tutorial.
    /// </summary>
    private void BotonEquipo1()
    {
        GuardarDataEquipos();

        // Finds opcion1's place in its block: equipo walks 33..48 while i walks 0..15, so Team =
        // opcion1 − 32. For opcion1 = 40 the match is at i = 7 and Team becomes 8. If opcion1 lay
        // outside the block, Team would keep its previous value.
        int equipo = 33;
        for (int i = 0; i < 16; i++)
        {
            if (equipo == opcion1)
            {
                Singleton<GameManager>.Instance.GamePersistentData.Team = i + 1;
            }
            equipo++;
        }
        // GainedCoins is written before and after UpdateValues, so it holds 20 both while the menu
        // refreshes and afterwards.
        Singleton<GameManager>.Instance.GamePersistentData.GainedCoins = 20;
        // The league chosen matches the key block: opcion1's range 33–48 is exactly what
        // GuardarDataEquipos wrote into ligaEspanola3, so Team counts positions within this
        // league.
        Singleton<GameManager>.Instance.ligaJugador = Singleton<GameManager>.Instance.ligaEspanola3;
        mainmenu.UpdateValues();
        Singleton<GameManager>.Instance.GamePersistentData.GainedCoins = 20;
        panelBotones.SetActive(false);
        panelTextoFichajes.SetActive(false);
        tutoInicio.Show();
    }

    /// <summary>
    /// Same commit as BotonEquipo1 for the German block: Team = opcion2 − 80, and the league is
    /// ligaAlemana3, which holds keys 81–96.
    /// </summary>
    private void BotonEquipo2()
    {
        GuardarDataEquipos();

        int equipo = 81;
        for (int i = 0; i < 16; i++)
        {
            if (equipo == opcion2)
            {
                Singleton<GameManager>.Instance.GamePersistentData.Team = i + 1;
            }
            equipo++;
        }
        Singleton<GameManager>.Instance.GamePersistentData.GainedCoins = 20;
        Singleton<GameManager>.Instance.ligaJugador = Singleton<GameManager>.Instance.ligaAlemana3;
        mainmenu.UpdateValues();
        Singleton<GameManager>.Instance.GamePersistentData.GainedCoins = 20;
        panelBotones.SetActive(false);
        panelTextoFichajes.SetActive(false);
        tutoInicio.Show();

    }
    /// <summary>
    /// Same commit for the French block: Team = opcion3 − 128, league ligaFrancesa3 with keys
    /// 129–144.
    /// </summary>
    private void BotonEquipo3()
    {
        GuardarDataEquipos();

        int equipo = 129;
        for (int i = 0; i < 16; i++)
        {
            if (equipo == opcion3)
            {
                Singleton<GameManager>.Instance.GamePersistentData.Team = i + 1;
            }
            equipo++;
        }
        Singleton<GameManager>.Instance.GamePersistentData.GainedCoins = 20;
        Singleton<GameManager>.Instance.ligaJugador = Singleton<GameManager>.Instance.ligaFrancesa3;
        mainmenu.UpdateValues();
        Singleton<GameManager>.Instance.GamePersistentData.GainedCoins = 20;
        panelBotones.SetActive(false);
        panelTextoFichajes.SetActive(false);
        tutoInicio.Show();

    }
    /// <summary>
    /// Same commit for the Italian block: Team = opcion4 − 176, league ligaItaliana3 with keys
    /// 177–192.
    /// </summary>
    private void BotonEquipo4()
    {
        GuardarDataEquipos();

        int equipo = 177;
        for (int i = 0; i < 16; i++)
        {
            if (equipo == opcion4)
            {
                Singleton<GameManager>.Instance.GamePersistentData.Team = i + 1;
            }
            equipo++;
        }
        Singleton<GameManager>.Instance.GamePersistentData.GainedCoins = 20;
        Singleton<GameManager>.Instance.ligaJugador = Singleton<GameManager>.Instance.ligaItaliana3;
        mainmenu.UpdateValues();
        Singleton<GameManager>.Instance.GamePersistentData.GainedCoins = 20;
        panelBotones.SetActive(false);
        panelTextoFichajes.SetActive(false);
        tutoInicio.Show();

    }
    /// <summary>
    /// Same commit for the English block: Team = opcion5 − 224, league ligaInglesa3 with keys
    /// 225–240. For opcion5 = 225 the match is at i = 0, so Team = 1.
    /// </summary>
    private void BotonEquipo5()
    {
        GuardarDataEquipos();

        int equipo = 225;
        for (int i = 0; i < 16; i++)
        {
            if (equipo == opcion5)
            {
                Singleton<GameManager>.Instance.GamePersistentData.Team = i + 1;
            }
            equipo++;
        }
        Singleton<GameManager>.Instance.GamePersistentData.GainedCoins = 20;
        Singleton<GameManager>.Instance.ligaJugador = Singleton<GameManager>.Instance.ligaInglesa3;
        mainmenu.UpdateValues();
        Singleton<GameManager>.Instance.GamePersistentData.GainedCoins = 20;
        panelBotones.SetActive(false);
        panelTextoFichajes.SetActive(false);
        tutoInicio.Show();

    }

    private void Update()
    {

    }


    #region ANIMACIONES FICHAJES

    /// <summary>
    /// ON MOUSE DOWN EN ESCUDO -> DISPARA LAS CORRUTINAS DE TODO
    /// </summary>
    public void DarleAlEscudo(string botonPais)
    {
        if (Singleton<AudioManager>.Instance.effectBoton != null)
        {
            Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectBoton);
        }

        // Only the first crest press counts until BotonNo clears presed; later taps just play the
        // click. botonPais must name a child of the PanelBotones object under panelBotones, and
        // that child's first child must carry an Image, or these lookups fail.
        if (!presed)
        {
            tempTeam = botonPais;
            brilloGiro = panelBotones.transform.FindChild("PanelBotones").FindChild(botonPais).GetChild(0).GetComponent<Image>();
            // The three coroutines run side by side on the same crest. AnimPosBoton also dims the
            // background and brings in the OK/NO buttons, and AnimRotBoton starts the spinning
            // glow when its turn ends.
            StartCoroutine(AnimPosBoton(botonPais));
            StartCoroutine(AnimScaleBoton(botonPais));
            StartCoroutine(AnimRotBoton(botonPais));
            presed = true;
        }
    }
    /// <summary>
    /// Fades the glow from transparent to opaque white along a linear curve while GiroBrillo spins
    /// it; with movSpeed = 2 the fade takes about half a second. Alpha is set to 0 before the
    /// object is activated, so the glow starts invisible.
    /// </summary>
    IEnumerator AparicionBrillo()
    {
        float t = 0;
        AnimationCurve aparicionBrillo = AnimationCurve.Linear(0, 0, 1, 1);
        Color white = Color.white;
        white.a = 0;
        brilloGiro.color = white;
        brilloGiro.gameObject.SetActive(true);
        StartCoroutine(GiroBrillo());

        while (t < 1)
        {
            t += Time.deltaTime * movSpeed;
            white.a = aparicionBrillo.Evaluate(t);
            brilloGiro.color = white;
            yield return null;
        }
    }
    /// <summary>
    /// Turns the glow once around z over ten seconds, since t grows by 0.1 per second, then starts
    /// a fresh copy of itself while presed is true. Clearing presed therefore stops the spin only
    /// when the current turn finishes.
    /// </summary>
    IEnumerator GiroBrillo()
    {
        float t = 0;
        AnimationCurve animGiro = AnimationCurve.Linear(0, 0, 1, 360);

        while (t < 1)
        {
            t += Time.deltaTime * .1f;
            float giroZ = animGiro.Evaluate(t);
            brilloGiro.rectTransform.localEulerAngles = new Vector3(0, 0, giroZ);
            yield return null;
        }
        if (presed)
            StartCoroutine(GiroBrillo());
    }

    ///////////////    BOTÓN BRILLO ESQUINA   /////////////////////
    IEnumerator AnimacionBoton()
    {
        // With int arguments the pause is 3 or 4 whole seconds. Start begins this loop, and
        // AnimacionBrilloBoton calls back here when it ends, so the corner shine repeats for as
        // long as the object stays active.
        yield return new WaitForSeconds(UnityEngine.Random.Range(3, 5));
        StartCoroutine(AnimacionBrilloMoverBoton());
        StartCoroutine(AnimacionBrilloBoton());
    }
    /// <summary>
    /// Moves the corner shine along the animacionBrilloMoverX and animacionBrilloMoverY curves for
    /// local x and y. Time runs from 0 to 1 at speedBrillo per second, so a pass lasts
    /// 1/speedBrillo seconds; the last frame can push time slightly past 1.
    /// </summary>
    IEnumerator AnimacionBrilloMoverBoton()
    {
        float currentTime = 0;

        float curveAmountX = animacionBrilloMoverX.Evaluate(currentTime);
        float curveAmountY = animacionBrilloMoverY.Evaluate(currentTime);
        brillo.rectTransform.localPosition = new Vector3(curveAmountX, curveAmountY, 0);

        while (currentTime < 1)
        {
            currentTime += Time.deltaTime * speedBrillo;

            curveAmountX = animacionBrilloMoverX.Evaluate(currentTime);
            curveAmountY = animacionBrilloMoverY.Evaluate(currentTime);
            brillo.rectTransform.localPosition = new Vector3(curveAmountX, curveAmountY, 0);

            yield return null;
        }
    }
    /// <summary>
    /// Runs alongside the move at the same speed and sets only the alpha of brillo from
    /// animacionBrilloBoton. The colour is read again each frame, so its rgb is left as it is. When
    /// the pass ends it restarts the wait in AnimacionBoton.
    /// </summary>
    IEnumerator AnimacionBrilloBoton()
    {
        float currentTime = 0;

        float curveAmount = animacionBrilloBoton.Evaluate(currentTime);
        Color white = brillo.color;
        white.a = curveAmount;
        brillo.color = white;


        while (currentTime < 1)
        {
            currentTime += Time.deltaTime * speedBrillo;

            curveAmount = animacionBrilloBoton.Evaluate(currentTime);
            white = brillo.color;
            white.a = curveAmount;
            brillo.color = white;
            yield return null;
        }
        StartCoroutine(AnimacionBoton());
    }





    ///////////////////  BOTONES FICHAJES   ///////////////////

    IEnumerator AnimPosBoton(string boton)
    {
        // botonTrans and tempTrans hold the same crest; storing it in tempTrans lets BotonNo's
        // coroutines and the crest shine reach it later. SetAsLastSibling moves it to the end of
        // its parent's children, which Unity UI draws above the other crests.
        Transform botonTrans = panelBotones.transform.FindChild("PanelBotones").FindChild(boton).transform;
        tempTrans = panelBotones.transform.FindChild("PanelBotones").FindChild(boton).transform;
        panelBotones.transform.FindChild("PanelBotones").FindChild(boton).SetAsLastSibling();
        StartCoroutine(OscurecerFondo());
        AnimacionBotonesConfirmacion();

        // The start position is saved before anything moves the crest, because BackPosBoton
        // rebuilds its curves from these two values.
        postempX = botonTrans.localPosition.x;
        // Both curves run from the saved position to (0, 120) between time 0 and 0.75 with flat
        // default tangents, so the crest eases in and out. Time keeps running to 1, and past the
        // last key the curve holds its end value. With movSpeed = 2 the crest arrives after about
        // 0.375 s and the loop ends near 0.5 s.
        Keyframe[] kfx = new Keyframe[2];
        kfx[0].time = 0f;
        kfx[0].value = postempX;

        kfx[1].time = .75f;
        kfx[1].value = 0;
        AnimationCurve animposX = new AnimationCurve(kfx);

        postempY = botonTrans.localPosition.y;
        Keyframe[] kfy = new Keyframe[2];
        kfy[0].value = postempY;
        kfy[0].time = 0f;

        kfy[1].time = .75f;
        kfy[1].value = 120f;
        AnimationCurve animposY = new AnimationCurve(kfy);


        float currentTime = 0;

        float curveAmountX = animposX.Evaluate(currentTime);
        float curveAmountY = animposY.Evaluate(currentTime);
        // z is held at -205 for the whole move; BackPosBoton uses -1000 during the return and 0
        // once it is done.
        botonTrans.localPosition = new Vector3(curveAmountX, curveAmountY, -205);

        while (currentTime < 1)
        {
            currentTime += Time.deltaTime * movSpeed;

            curveAmountX = animposX.Evaluate(currentTime);
            curveAmountY = animposY.Evaluate(currentTime);
            botonTrans.localPosition = new Vector3(curveAmountX, curveAmountY, -205);

            yield return null;
        }

        // The crest shine starts only after the crest has reached its place.
        BrilloEscudoEquipo();

        yield return null;
    }
    /// <summary>
    /// Scales the crest uniformly by escudoEscala over time 0 to 1 at scaleSpeed, separately from
    /// the move's movSpeed. BackScaleBoton plays the same curve backwards from time 1.
    /// </summary>
    IEnumerator AnimScaleBoton(string boton)
    {
        float currentTime = 0;
        float curveAmount = escudoEscala.Evaluate(currentTime);
        Transform botonTrans = panelBotones.transform.FindChild("PanelBotones").FindChild(boton).transform;
        

        botonTrans.localScale = new Vector3(curveAmount, curveAmount, curveAmount);

        while (currentTime < 1)
        {
            currentTime += Time.deltaTime * scaleSpeed;

            curveAmount = escudoEscala.Evaluate(currentTime);
            botonTrans.localScale = new Vector3(curveAmount, curveAmount, curveAmount);
            yield return null;
        }

        yield return null;
    }

    /// <summary>
    /// Turns the crest around its y axis by escudoRot at movSpeed, then starts the glow fade-in, so
    /// the glow appears only once the turn has finished.
    /// </summary>
    IEnumerator AnimRotBoton(string boton)
    {

        Transform botonTrans = panelBotones.transform.FindChild("PanelBotones").FindChild(boton).transform;
        float currentTime = 0;
        float curveAmount = escudoRot.Evaluate(currentTime);
        
        botonTrans.localEulerAngles = new Vector3(0, curveAmount, 0);

        while (currentTime < 1)
        {
            currentTime += Time.deltaTime * movSpeed;

            curveAmount = escudoRot.Evaluate(currentTime);
            botonTrans.localEulerAngles = new Vector3(0, curveAmount, 0);
            yield return null;
        }
        StartCoroutine(AparicionBrillo());
        yield return null;

    }
    /// <summary>
    /// Activates the dark overlay and sets its alpha from oscurecer over time 0 to 1 at movSpeed.
    /// It stays active until BackOscurecerFondo plays the curve backwards and hides it.
    /// </summary>
    IEnumerator OscurecerFondo()
    {
        darkside.gameObject.SetActive(true);
        float currentTime = 0;

        float curveAmount = oscurecer.Evaluate(currentTime);
        Color black = darkside.color;
        black.a = curveAmount;
        darkside.color = black;

        while (currentTime < 1)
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
    /// Both confirmation buttons follow the same curve, animOk, at y = -710: OK takes the curve
    /// value as x and NO takes its negative, so the two sit mirrored about x = 0.
    /// </summary>
    void AnimacionBotonesConfirmacion()
    {
        StartCoroutine(ApareceBotonNO());
        StartCoroutine(ApareceBotonOK());

    }


    IEnumerator ApareceBotonOK()
    {
        float currentTime = 0;

        float curveAmount = animOk.Evaluate(currentTime);
        ok.transform.localPosition = new Vector3(curveAmount, -710, 0);

        while (currentTime < 1)
        {
            currentTime += Time.deltaTime * movSpeed;

            curveAmount = animOk.Evaluate(currentTime);
            ok.transform.localPosition = new Vector3(curveAmount, -710, 0);

            yield return null;
        }
        yield return null;
    }
    IEnumerator ApareceBotonNO()
    {
        float currentTime = 0;

        float curveAmount = animOk.Evaluate(currentTime);
        no.transform.localPosition = new Vector3(curveAmount*-1, -710, 0);

        while (currentTime < 1)
        {
            currentTime += Time.deltaTime * movSpeed;

            curveAmount = animOk.Evaluate(currentTime);
            no.transform.localPosition = new Vector3(curveAmount*-1, -710, 0);

            yield return null;
        }
        yield return null;
    }

    /// <summary>
    /// Accepts the raised crest: plays the signing sound, starts Fichadooo and slides the OK/NO
    /// buttons back. It leaves presed set and does not reverse the crest, overlay or glow
    /// animations.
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
    /// <summary>
    /// Plays the signing particles, waits 1.5 s, then commits the team whose button name is stored
    /// in tempTeam. Each case calls the method whose opcion belongs to that country's block, e.g.
    /// ButtonAlemania → BotonEquipo2 → opcion2 → ligaAlemana3. A tempTeam that matches no case
    /// commits nothing.
    /// </summary>
    IEnumerator Fichadooo()
    {
        vfxFichado.Play();
        yield return new WaitForSeconds(1.5f);
        switch (tempTeam)
        {
            case "ButtonAlemania":
                BotonEquipo2();
                break;
            case "ButtonInglaterra":
                BotonEquipo5();
                break;
            case "ButtonFrancia":
                BotonEquipo3();
                break;
            case "ButtonEspaña":
                BotonEquipo1();
                break;
            case "ButtonItalia":
                BotonEquipo4();
                break;
        }
    }

    /// <summary>
    /// Cancels the raised crest by running every forward animation backwards at once. presed is
    /// cleared immediately, so GiroBrillo and RellamarBrilloEscudoEquipo stop at their next check,
    /// and another crest can be pressed while these coroutines still run.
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
        presed = false;

    }

    /// <summary>
    /// Fades the glow from opaque to clear at five times movSpeed and then deactivates it; with
    /// movSpeed = 2 that takes about 0.1 s. It starts from alpha 1 however far the fade-in had got.
    /// </summary>
    IEnumerator DesaparicionBrillo()
    {
        float t = 0;
        AnimationCurve desaparicionBrillo = AnimationCurve.Linear(0, 1, 1, 0);
        Color white = Color.white;
        white.a = 1;
        brilloGiro.color = white;

        while (t < 1)
        {
            t += Time.deltaTime * movSpeed * 5;
            white.a = desaparicionBrillo.Evaluate(t);
            brilloGiro.color = white;
            yield return null;
        }
        brilloGiro.gameObject.SetActive(false);
    }

    /// <summary>
    /// Rebuilds AnimPosBoton's curves from postempX and postempY and plays them from time 1 down to
    /// 0 on tempTrans. Because time ends at or just below 0, the final x and y are the saved start
    /// position.
    /// </summary>
    IEnumerator BackPosBoton()
    {
        Keyframe[] kfx = new Keyframe[2];
        kfx[0].time = 0f;
        kfx[0].value = postempX;

        kfx[1].time = .75f;
        kfx[1].value = 0;
        AnimationCurve animposX = new AnimationCurve(kfx);

        Keyframe[] kfy = new Keyframe[2];
        kfy[0].value = postempY;
        kfy[0].time = 0f;

        kfy[1].time = .75f;
        kfy[1].value = 120f;
        AnimationCurve animposY = new AnimationCurve(kfy);


        float currentTime = 1;

        float curveAmountX = animposX.Evaluate(currentTime);
        float curveAmountY = animposY.Evaluate(currentTime);
        tempTrans.localPosition = new Vector3(curveAmountX, curveAmountY, -1000);

        while (currentTime > 0)
        {
            currentTime -= Time.deltaTime * movSpeed;

            curveAmountX = animposX.Evaluate(currentTime);
            curveAmountY = animposY.Evaluate(currentTime);
            tempTrans.localPosition = new Vector3(curveAmountX, curveAmountY, -1000);

            yield return null;
        }
        tempTrans.localPosition = new Vector3(curveAmountX, curveAmountY, 0);
        // Moves the crest to the start of its parent's child list, so it draws beneath its
        // siblings; its former sibling index is not restored.
        tempTrans.SetAsFirstSibling();

        yield return null;
    }
    /// <summary>
    /// Plays escudoEscala from time 1 down to 0 on tempTrans at scaleSpeed, so the crest ends at
    /// the curve's starting scale.
    /// </summary>
    IEnumerator BackScaleBoton()
    {
        float currentTime = 1;
        float curveAmount = escudoEscala.Evaluate(currentTime);
        tempTrans.localScale = new Vector3(curveAmount, curveAmount, curveAmount);

        while (currentTime > 0)
        {
            currentTime -= Time.deltaTime * scaleSpeed;

            curveAmount = escudoEscala.Evaluate(currentTime);
            tempTrans.localScale = new Vector3(curveAmount, curveAmount, curveAmount);
            yield return null;
        }
        yield return null;
    }

    /// <summary>
    /// Reverses the y rotation the same way, reading escudoRot from 1 down to 0 at movSpeed.
    /// </summary>
    IEnumerator BackRotBoton()
    {

        float currentTime = 1;
        float curveAmount = escudoRot.Evaluate(currentTime);
        tempTrans.localEulerAngles = new Vector3(0, curveAmount, 0);

        while (currentTime > 0)
        {
            currentTime -= Time.deltaTime * movSpeed;

            curveAmount = escudoRot.Evaluate(currentTime);
            tempTrans.localEulerAngles = new Vector3(0, curveAmount, 0);
            yield return null;
        }
        yield return null;

    }
    /// <summary>
    /// Reverses the dimming, then deactivates the overlay; OscurecerFondo activates it again on the
    /// next crest press.
    /// </summary>
    IEnumerator BackOscurecerFondo()
    {
        float currentTime = 1;

        float curveAmount = oscurecer.Evaluate(currentTime);
        Color black = darkside.color;
        black.a = curveAmount;
        darkside.color = black;

        while (currentTime > 0)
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
    /// Slides the OK button back along animOk from time 1 to 0. Both BotonOK and BotonNo start
    /// this, together with the matching NO coroutine below.
    /// </summary>
    IEnumerator BackApareceBotonOK()
    {
        float currentTime = 1;

        float curveAmount = animOk.Evaluate(currentTime);
        ok.transform.localPosition = new Vector3(curveAmount, -710, 0);

        while (currentTime > 0)
        {
            currentTime -= Time.deltaTime * movSpeed;

            curveAmount = animOk.Evaluate(currentTime);
            ok.transform.localPosition = new Vector3(curveAmount, -710, 0);

            yield return null;
        }
        yield return null;
    }
    IEnumerator BackApareceBotonNO()
    {
        float currentTime = 1;

        float curveAmount = animOk.Evaluate(currentTime);
        no.transform.localPosition = new Vector3(curveAmount*-1, -710, 0);

        while (currentTime > 0)
        {
            currentTime -= Time.deltaTime * movSpeed;

            curveAmount = animOk.Evaluate(currentTime);
            no.transform.localPosition = new Vector3(curveAmount*-1, -710, 0);

            yield return null;
        }


        yield return null;
    }

    /// <summary>
    /// Starts one sweep of the shine over the raised crest: a move and a fade that share
    /// speedBrillo, so they finish together.
    /// </summary>
    void BrilloEscudoEquipo()
    {
        StartCoroutine(MovBrilloEscudoEquipo());
        StartCoroutine(AnimBrilloEscudoEquipo());
    }

    /// <summary>
    /// Repeats the sweep after a pause of 2 or 3 whole seconds, since the int overload excludes 4.
    /// presed is read only before the pause, so one more sweep can still start if BotonNo is
    /// pressed during the wait.
    /// </summary>
    IEnumerator RellamarBrilloEscudoEquipo()
    {
        if (presed) { 
            yield return new WaitForSeconds(UnityEngine.Random.Range(2, 4));
            StartCoroutine(MovBrilloEscudoEquipo());
            StartCoroutine(AnimBrilloEscudoEquipo());
        }
    }

    /// <summary>
    /// Slides the crest's Mascara/Brillo child from x = -555 to x = 555 at y = -93, with flat
    /// tangents at both ends. The crest must have a child named Mascara holding one named Brillo;
    /// both are looked up again every frame.
    /// </summary>
    IEnumerator MovBrilloEscudoEquipo()
    {
        Keyframe[] kfx = new Keyframe[2];
        kfx[0].time = 0f;
        kfx[0].value = -555f;

        kfx[1].time = 1f;
        kfx[1].value = 555f;
        AnimationCurve animposX = new AnimationCurve(kfx);

       

        float currentTime = 0;

        float curveAmountX = animposX.Evaluate(currentTime);
        tempTrans.FindChild("Mascara").FindChild("Brillo").transform.localPosition = new Vector3(curveAmountX, -93, 0);

        while (currentTime < 1)
        {
            currentTime += Time.deltaTime * speedBrillo;

            curveAmountX = animposX.Evaluate(currentTime);
            tempTrans.FindChild("Mascara").FindChild("Brillo").transform.localPosition = new Vector3(curveAmountX, -93, 0);

            yield return null;
        }
    }
    /// <summary>
    /// Holds the shine at alpha 0.75 until time 0.75, then fades it to 0 by time 1; with
    /// speedBrillo = 1 that is 0.75 s visible and a 0.25 s fade. At the end it schedules the next
    /// sweep, so the loop lasts as long as presed stays true.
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

        float currentTime = 0;

        float curveAmount = animBrillito.Evaluate(currentTime);
        Color white = tempTrans.FindChild("Mascara").FindChild("Brillo").GetComponent<Image>().color;
        white.a = curveAmount;
        tempTrans.FindChild("Mascara").FindChild("Brillo").GetComponent<Image>().color = white;

        while (currentTime < 1)
        {
            currentTime += Time.deltaTime * speedBrillo;

            curveAmount = animBrillito.Evaluate(currentTime);
            white = tempTrans.FindChild("Mascara").FindChild("Brillo").GetComponent<Image>().color;
            white.a = curveAmount;
            tempTrans.FindChild("Mascara").FindChild("Brillo").GetComponent<Image>().color = white;

            yield return null;
        }
        StartCoroutine(RellamarBrilloEscudoEquipo());
    }
    #endregion

}
