/*
 * Shows the fixture list for the current round and, on the next call, spends one stamina point and
 * sends the player either to a pre-match panel or to an event panel. Show is the entry point. Its
 * first call activates the panel, fills eight home/away pairings through SetTeams and starts the
 * slide, fade, kit and arrow animations. panelShowed remembers that the list is up, so the
 * following call takes the play path instead. SetTeams reads each pairing from
 * GameManager.Partidos and copies the player's own fixture into GameManager, and OnDisable parks
 * the kit icons and hides the top panel so each showing starts from the same state.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Component on the fixture panel; every reference below is assigned in the Inspector and read by
/// Show, SetTeams, the coroutines and OnDisable.
/// </summary>
public class PanelPartidos : MonoBehaviour {


	/// <summary>
	/// Row 1 of the fixture list: home and away team names and their kit icons. Rows 2 to 8 below
	/// follow the same pattern and are filled in that order by SetTeams through Match1 to Match8.
	/// </summary>
	public Text local1;
	public Image local1Equip;
	public Text visitante1;
	public Image visitante1Equip;

	public Text local2;
	public Image local2Equip;
	public Text visitante2;
	public Image visitante2Equip;

	public Text local3;
	public Image local3Equip;
	public Text visitante3;
	public Image visitante3Equip;

	public Text local4;
	public Image local4Equip;
	public Text visitante4;
	public Image visitante4Equip;

	public Text local5;
	public Image local5Equip;
	public Text visitante5;
	public Image visitante5Equip;

	public Text local6;
	public Image local6Equip;
	public Text visitante6;
	public Image visitante6Equip;

	public Text local7;
	public Image local7Equip;
	public Text visitante7;
	public Image visitante7Equip;

	public Text local8;
	public Image local8Equip;
	public Text visitante8;
	public Image visitante8Equip;

	/// <summary>
	/// Heading showing the localized round label followed by the stored round number.
	/// </summary>
	public Text jornadaText;

	/// <summary>
	/// False while the list is not up. Show sets it true after filling the fixtures, and every play
	/// branch sets it back to false, so calls alternate between showing fixtures and trying to
	/// play. The no-stamina branch leaves it true, so the next call retries play.
	/// </summary>
	public bool panelShowed;

	/// <summary>
	/// Opened by Show when stamina is below 1.
	/// </summary>
	public PanelNoEnergia panelNoEnergia;

	/// <summary>
	/// Pre-match panel opened on the normal match path.
	/// </summary>
	public PanelPrePartido previo;
	/// <summary>
	/// Hidden on the normal match paths when active; the event paths leave it as it is.
	/// </summary>
	public GameObject panelBloqueo;

	/// <summary>
	/// Curve for the panel's vertical slide; AnimacionPanel stops once it evaluates to 0 or more.
	/// showSpeed scales time for that slide, the background fade and the top panel.
	/// </summary>
	public AnimationCurve show;
	public float showSpeed;

	/// <summary>
	/// Alpha curve for the background image, sampled over curve time 0 to 2.
	/// </summary>
	public AnimationCurve De0A1;
	public Image fondo;

	/// <summary>
	/// Horizontal offset curve for the kit icons, sampled over curve time 0 to 1; home icons take
	/// its negative and away icons its value.
	/// </summary>
	public AnimationCurve animCamisetas;
	public float camisetasSpeed;

	/// <summary>
	/// Top panel that moves from y 960 to y 693 in AnimFlechaArriba and is hidden again in
	/// OnDisable.
	/// </summary>
	public GameObject panelAriba;

	/// <summary>
	/// Called each time the play control is used. It first closes any open sub-menu through
	/// AtrasCuandoPlay, or else hides the menu buttons, and plays the button sound when one is set.
	/// Any round above 30 opens the end panel, and nothing else changes.
	/// </summary>
	public void Show()
	{
		// Looked up by object name on every call, so the main menu has to be named PanelPrincipal.
		MainMenuManager menu =  GameObject.Find("PanelPrincipal").GetComponent<MainMenuManager>();
		if(menu.menuEntrenar.gameObject.activeInHierarchy || menu.menuEquipo.gameObject.activeInHierarchy || menu.menuJugador.gameObject.activeInHierarchy || menu.menuLiga.gameObject.activeInHierarchy || menu.menuTienda.gameObject.activeInHierarchy)
		{	
			menu.AtrasCuandoPlay();  //ATRAS DE LOS MAX DEL MENU ABAJO!
		}
		else
		{
			menu.EsconderBotonesNew();
		}
		if(Singleton<AudioManager>.Instance.effectBoton != null) Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectBoton);
		if(Singleton<GameManager>.Instance.GamePersistentData.Jornada > 30)
		{
			menu.panelfin.Show();
		}
		else
		{
			// First call: shows the fixtures only, and no stamina is spent.
			if(!panelShowed )
			{
				gameObject.SetActive(true);
				// The animations start before SetTeams fills texts and sprites, but both happen in
				// the same frame, so the first drawn frame already shows the data.
				AnimationShow();
				if(menu.musicaPrePartido != null) Singleton<AudioManager>.Instance.PlayMusic(menu.musicaPrePartido, 1.5f);
				// Fills the eight rows for the stored round and records the player's pairing in
				// GameManager.
				SetTeams(Singleton<GameManager>.Instance.GamePersistentData.Jornada);
				panelShowed = true;
			}
			else 
			{
				// Second call: one stamina point is required, and it is spent before the choice
				// between match and event is made.
				if(Singleton<GameManager>.Instance.GamePersistentData.Stamina >= 1)
				{
					Singleton<GameManager>.Instance.RestarEnergia(1);
					// With PlusEventos the result is fixed. The rounds-without-events counter goes
					// from 0 to 1 to 2 through two normal matches, and the third attempt, made at
					// 2, opens an event and resets the counter to 0.
					if(Singleton<GameManager>.Instance.GamePersistentData.PlusEventos)
					{
						if(Singleton<GameManager>.Instance.GamePersistentData.JornadasSinEventos >= 2)
						{ // EVENTOS
							// Every play branch resets panelShowed and limiteEntreno, hides the
							// play button and deactivates this panel, which runs OnDisable and
							// parks the kit icons.
							panelShowed = false;
							Singleton<GameManager>.Instance.GamePersistentData.JornadasSinEventos = 0;
							Singleton<GameManager>.Instance.limiteEntreno = 0;
							menu.panelEventos.Show();
							StopAllCoroutines();
							menu.botonPlay.SetActive(false);
							gameObject.SetActive(false);
						}
						else // PARTIDO NORMAL
						{
							panelShowed = false;
							Singleton<GameManager>.Instance.GamePersistentData.JornadasSinEventos += 1;
							Singleton<GameManager>.Instance.limiteEntreno = 0;
							previo.Show();
							menu.botonPlay.SetActive(false);
							gameObject.SetActive(false);
							// Only the normal match paths clear the blocking panel.
							if(panelBloqueo.activeInHierarchy) panelBloqueo.SetActive(false);
						}
					}
					else // Si no tiene el plus cogido El numero de rondas que tiene de partido a partido importan dependiendo de la aficion.
					{
						// Without the plus, attempts made while the counter is below 3 are always
						// normal matches. Starting from a counter of 0 after an event, that is
						// three matches, and from the fourth attempt on each one rolls against
						// Aficion.
						if(Singleton<GameManager>.Instance.GamePersistentData.JornadasSinEventos >= 3)
						{
							// Random.Range with int arguments excludes the maximum, so the roll is
							// a whole number from 1 to 99.
							float aficionRoll = Random.Range(1, 100);
							// Higher Aficion means more events. With Aficion 30, rolls 31 to 99
							// (69 of the 99 values) give a normal match and rolls 1 to 30 give an
							// event. Aficion 99 or more always gives an event, and 0 or less never
							// does.
							if(aficionRoll > Singleton<GameManager>.Instance.GamePersistentData.Aficion) // PARTIDO NORMAL
							{
								panelShowed = false;
								// A normal result keeps increasing the counter, so the next
								// attempt rolls again.
								Singleton<GameManager>.Instance.GamePersistentData.JornadasSinEventos += 1;
								Singleton<GameManager>.Instance.limiteEntreno = 0;
								previo.Show();
								menu.botonPlay.SetActive(false);
								gameObject.SetActive(false);
								if(panelBloqueo.activeInHierarchy) panelBloqueo.SetActive(false);
							}
							else // EVENTO
							{
								panelShowed = false;
								Singleton<GameManager>.Instance.GamePersistentData.JornadasSinEventos = 0;
								Singleton<GameManager>.Instance.limiteEntreno = 0;
								menu.panelEventos.Show();
								StopAllCoroutines();
								menu.botonPlay.SetActive(false);
								gameObject.SetActive(false);
							}
						}
						else // PARTIDO NORMAL
						{
							panelShowed = false;
							Singleton<GameManager>.Instance.GamePersistentData.JornadasSinEventos += 1;
							Singleton<GameManager>.Instance.limiteEntreno = 0;
							previo.Show();
							menu.botonPlay.SetActive(false);
							gameObject.SetActive(false);
							if(panelBloqueo.activeInHierarchy) panelBloqueo.SetActive(false);
						}

					}
				}
				else
				{
					// Out of stamina: the panel stays active and panelShowed stays true, so the
					// next call tries to play again.
					panelNoEnergia.Show();
				}
			}
		}

	
	}

	/// <summary>
	/// Fills the eight fixture rows for a round. For each row, Partidos.MatchN(jornada) sets
	/// Partidos.local and Partidos.visitante, which are 1-based team numbers: number 1 reads
	/// ligaJugador[0], number 2 reads ligaJugador[1]. Names are shown in upper case, and kit icons
	/// are found by comparing equipaciones names with the teams' kit names.
	/// </summary>
	public void SetTeams(int jornada)
	{
		// The heading reads the stored Jornada directly; Show passes that same value as jornada.
		jornadaText.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Partidos.Jornada").ToUpper() + " " + Singleton<GameManager>.Instance.GamePersistentData.Jornada.ToString();

		Singleton<GameManager>.Instance.Partidos.Match1(jornada);
		local1.text = Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].Name.ToUpper();
		visitante1.text = Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].Name.ToUpper();

		// Linear search over every kit. If several kits share a name the last match wins, and if
		// none matches the image keeps the sprite it already had.
		for (int i = 0; i < Singleton<GameManager>.Instance.equipaciones.Length; i++)
		{
			if(Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].EquipLocal)
			{
				local1Equip.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
			}
			
			// When both teams list the same home kit name, the away team is shown in its
			// EquipVisitante kit; otherwise it keeps its home kit. Example: both teams have home
			// kit A and the away team's away kit is B, so the row shows A for home and B for away.
			if(Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].EquipLocal == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].EquipLocal)
			{
				if(Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].EquipVisitante)
				{
					visitante1Equip.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
				}
			}
			else
			{
				if(Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].EquipLocal)
				{
					visitante1Equip.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
				}
			}
		}

		// If the player's Team is in this pairing, its home and away numbers are copied to
		// localTemp and visitanteTemp. Rows without the player leave them unchanged, and if
		// several rows contain the player, the last one wins.
		if(Singleton<GameManager>.Instance.Partidos.local == Singleton<GameManager>.Instance.GamePersistentData.Team || Singleton<GameManager>.Instance.Partidos.visitante == Singleton<GameManager>.Instance.GamePersistentData.Team)
		{
			Singleton<GameManager>.Instance.localTemp = Singleton<GameManager>.Instance.Partidos.local;
			Singleton<GameManager>.Instance.visitanteTemp = Singleton<GameManager>.Instance.Partidos.visitante;
		}


		// Rows 2 to 8 repeat row 1's steps with their own MatchN call and UI fields. Each MatchN
		// call overwrites Partidos.local and visitante, so each row has to read them right after
		// its own call.
		Singleton<GameManager>.Instance.Partidos.Match2(jornada);
		local2.text = Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].Name.ToUpper();
		visitante2.text = Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].Name.ToUpper();

		for (int i = 0; i < Singleton<GameManager>.Instance.equipaciones.Length; i++)
		{
			if(Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].EquipLocal)
			{
				local2Equip.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
			}
			
			if(Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].EquipLocal == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].EquipLocal)
			{
				if(Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].EquipVisitante)
				{
					visitante2Equip.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
				}
			}
			else
			{
				if(Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].EquipLocal)
				{
					visitante2Equip.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
				}
			}
		}

		if(Singleton<GameManager>.Instance.Partidos.local == Singleton<GameManager>.Instance.GamePersistentData.Team || Singleton<GameManager>.Instance.Partidos.visitante == Singleton<GameManager>.Instance.GamePersistentData.Team)
		{
			Singleton<GameManager>.Instance.localTemp = Singleton<GameManager>.Instance.Partidos.local;
			Singleton<GameManager>.Instance.visitanteTemp = Singleton<GameManager>.Instance.Partidos.visitante;
		}

		Singleton<GameManager>.Instance.Partidos.Match3(jornada);
		local3.text = Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].Name.ToUpper();
		visitante3.text = Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].Name.ToUpper();

		for (int i = 0; i < Singleton<GameManager>.Instance.equipaciones.Length; i++)
		{
			if(Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].EquipLocal)
			{
				local3Equip.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
			}
			
			if(Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].EquipLocal == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].EquipLocal)
			{
				if(Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].EquipVisitante)
				{
					visitante3Equip.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
				}
			}
			else
			{
				if(Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].EquipLocal)
				{
					visitante3Equip.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
				}
			}
		}

		if(Singleton<GameManager>.Instance.Partidos.local == Singleton<GameManager>.Instance.GamePersistentData.Team || Singleton<GameManager>.Instance.Partidos.visitante == Singleton<GameManager>.Instance.GamePersistentData.Team)
		{
			Singleton<GameManager>.Instance.localTemp = Singleton<GameManager>.Instance.Partidos.local;
			Singleton<GameManager>.Instance.visitanteTemp = Singleton<GameManager>.Instance.Partidos.visitante;
		}

		Singleton<GameManager>.Instance.Partidos.Match4(jornada);
		local4.text = Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].Name.ToUpper();
		visitante4.text = Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].Name.ToUpper();

		for (int i = 0; i < Singleton<GameManager>.Instance.equipaciones.Length; i++)
		{
			if(Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].EquipLocal)
			{
				local4Equip.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
			}
			
			if(Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].EquipLocal == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].EquipLocal)
			{
				if(Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].EquipVisitante)
				{
					visitante4Equip.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
				}
			}
			else
			{
				if(Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].EquipLocal)
				{
					visitante4Equip.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
				}
			}
		}

		if(Singleton<GameManager>.Instance.Partidos.local == Singleton<GameManager>.Instance.GamePersistentData.Team || Singleton<GameManager>.Instance.Partidos.visitante == Singleton<GameManager>.Instance.GamePersistentData.Team)
		{
			Singleton<GameManager>.Instance.localTemp = Singleton<GameManager>.Instance.Partidos.local;
			Singleton<GameManager>.Instance.visitanteTemp = Singleton<GameManager>.Instance.Partidos.visitante;
		}

		Singleton<GameManager>.Instance.Partidos.Match5(jornada);
		local5.text = Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].Name.ToUpper();
		visitante5.text = Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].Name.ToUpper();

		for (int i = 0; i < Singleton<GameManager>.Instance.equipaciones.Length; i++)
		{
			if(Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].EquipLocal)
			{
				local5Equip.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
			}
			
			if(Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].EquipLocal == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].EquipLocal)
			{
				if(Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].EquipVisitante)
				{
					visitante5Equip.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
				}
			}
			else
			{
				if(Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].EquipLocal)
				{
					visitante5Equip.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
				}
			}
		}

		if(Singleton<GameManager>.Instance.Partidos.local == Singleton<GameManager>.Instance.GamePersistentData.Team || Singleton<GameManager>.Instance.Partidos.visitante == Singleton<GameManager>.Instance.GamePersistentData.Team)
		{
			Singleton<GameManager>.Instance.localTemp = Singleton<GameManager>.Instance.Partidos.local;
			Singleton<GameManager>.Instance.visitanteTemp = Singleton<GameManager>.Instance.Partidos.visitante;
		}

		Singleton<GameManager>.Instance.Partidos.Match6(jornada);
		local6.text = Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].Name.ToUpper();
		visitante6.text = Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].Name.ToUpper();

		for (int i = 0; i < Singleton<GameManager>.Instance.equipaciones.Length; i++)
		{
			if(Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].EquipLocal)
			{
				local6Equip.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
			}
			
			if(Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].EquipLocal == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].EquipLocal)
			{
				if(Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].EquipVisitante)
				{
					visitante6Equip.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
				}
			}
			else
			{
				if(Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].EquipLocal)
				{
					visitante6Equip.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
				}
			}
		}

		if(Singleton<GameManager>.Instance.Partidos.local == Singleton<GameManager>.Instance.GamePersistentData.Team || Singleton<GameManager>.Instance.Partidos.visitante == Singleton<GameManager>.Instance.GamePersistentData.Team)
		{
			Singleton<GameManager>.Instance.localTemp = Singleton<GameManager>.Instance.Partidos.local;
			Singleton<GameManager>.Instance.visitanteTemp = Singleton<GameManager>.Instance.Partidos.visitante;
		}

		Singleton<GameManager>.Instance.Partidos.Match7(jornada);
		local7.text = Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].Name.ToUpper();
		visitante7.text = Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].Name.ToUpper();

		for (int i = 0; i < Singleton<GameManager>.Instance.equipaciones.Length; i++)
		{
			if(Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].EquipLocal)
			{
				local7Equip.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
			}
			
			if(Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].EquipLocal == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].EquipLocal)
			{
				if(Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].EquipVisitante)
				{
					visitante7Equip.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
				}
			}
			else
			{
				if(Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].EquipLocal)
				{
					visitante7Equip.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
				}
			}
		}

		if(Singleton<GameManager>.Instance.Partidos.local == Singleton<GameManager>.Instance.GamePersistentData.Team || Singleton<GameManager>.Instance.Partidos.visitante == Singleton<GameManager>.Instance.GamePersistentData.Team)
		{
			Singleton<GameManager>.Instance.localTemp = Singleton<GameManager>.Instance.Partidos.local;
			Singleton<GameManager>.Instance.visitanteTemp = Singleton<GameManager>.Instance.Partidos.visitante;
		}

		// Last row. Afterwards localTemp and visitanteTemp hold the player's fixture for this
		// round if the player appeared in any row, or whatever values they held before otherwise.
		Singleton<GameManager>.Instance.Partidos.Match8(jornada);
		local8.text = Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].Name.ToUpper();
		visitante8.text = Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].Name.ToUpper();

		for (int i = 0; i < Singleton<GameManager>.Instance.equipaciones.Length; i++)
		{
			if(Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].EquipLocal)
			{
				local8Equip.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
			}
			
			if(Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.local-1].EquipLocal == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].EquipLocal)
			{
				if(Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].EquipVisitante)
				{
					visitante8Equip.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
				}
			}
			else
			{
				if(Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.Partidos.visitante-1].EquipLocal)
				{
					visitante8Equip.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
				}
			}
		}

		if(Singleton<GameManager>.Instance.Partidos.local == Singleton<GameManager>.Instance.GamePersistentData.Team || Singleton<GameManager>.Instance.Partidos.visitante == Singleton<GameManager>.Instance.GamePersistentData.Team)
		{
			Singleton<GameManager>.Instance.localTemp = Singleton<GameManager>.Instance.Partidos.local;
			Singleton<GameManager>.Instance.visitanteTemp = Singleton<GameManager>.Instance.Partidos.visitante;
		}

	}

	/// <summary>
	/// Starts the panel slide and the detail sequence side by side. Both run as coroutines on this
	/// component, and Unity stops them when the panel is deactivated.
	/// </summary>
	void AnimationShow () 
	{
		StartCoroutine(AnimacionPanel());
		StartCoroutine (AnimacionDetalles ());
	}

	/// <summary>
	/// Starts the background fade at once, waits one second of scaled time, then starts the kit
	/// icons and the top panel together. During that second the icons stay where OnDisable left
	/// them.
	/// </summary>
	IEnumerator AnimacionDetalles () 
	{
		StartCoroutine (AnimacionFondo ());
		yield return new WaitForSeconds (1f);
		StartCoroutine (AnimacionCamisetas ());
		StartCoroutine (AnimFlechaArriba ());
	}

	/// <summary>
	/// Sets the alpha from De0A1 at time 0 before the loop, so the image starts at the curve's
	/// first value, then samples the curve each frame until curve time reaches 2. With showSpeed 2
	/// this takes about one second, and only the alpha channel changes.
	/// </summary>
	IEnumerator AnimacionFondo () 
	{
		float currentTime = 0.0f;
		float curveAmount = De0A1.Evaluate (currentTime);
		Color colorFondo = fondo.color;
		colorFondo.a = curveAmount;
		fondo.color = colorFondo;
		while (currentTime < 2) 
		{
			currentTime += Time.deltaTime * showSpeed;
			curveAmount = De0A1.Evaluate (currentTime);
			colorFondo = fondo.color;
			colorFondo.a = curveAmount;
			fondo.color = colorFondo;
			yield return null;
		}
		yield return null;
	}

	/// <summary>
	/// Slides all eight home icons and all eight away icons horizontally in mirror image, with y
	/// and z set to 0. Curve time runs to 1 at camisetasSpeed units per second, so camisetasSpeed 2
	/// finishes in about half a second. Example: if the curve reads 300 at some moment, home icons
	/// are at x -300 and away icons at x 300.
	/// </summary>
	IEnumerator AnimacionCamisetas () 
	{
		List<Image> locales = new List<Image>();
		List<Image> visitantes = new List<Image>();

		locales.Add (local1Equip);
		locales.Add (local2Equip);
		locales.Add (local3Equip);
		locales.Add (local4Equip);
		locales.Add (local5Equip);
		locales.Add (local6Equip);
		locales.Add (local7Equip);
		locales.Add (local8Equip);

		visitantes.Add (visitante1Equip);
		visitantes.Add (visitante2Equip);
		visitantes.Add (visitante3Equip);
		visitantes.Add (visitante4Equip);
		visitantes.Add (visitante5Equip);
		visitantes.Add (visitante6Equip);
		visitantes.Add (visitante7Equip);
		visitantes.Add (visitante8Equip);


		float currentTime = 0.0f;
		float curveAmountLocales = animCamisetas.Evaluate (currentTime)*-1;
		float curveAmountVisit = animCamisetas.Evaluate (currentTime);
		while (currentTime < 1) 
		{
			currentTime += Time.deltaTime * camisetasSpeed;
			curveAmountLocales = animCamisetas.Evaluate (currentTime)*-1;
			curveAmountVisit = animCamisetas.Evaluate (currentTime);

			foreach (var item in locales) 
			{
				item.rectTransform.localPosition = new Vector3 (curveAmountLocales, 0, 0);
				
			}
			foreach (var item2 in visitantes) 
			{
				item2.rectTransform.localPosition = new Vector3 (curveAmountVisit, 0, 0);
			}
			yield return null;
		}
		yield return null;

	}

	/// <summary>
	/// Builds its own curve from 960 at time 0 to 693 at time 1. Keyframe fields left unset keep
	/// their zero defaults, so both tangents are flat and the motion eases in and out, passing
	/// 826.5 at time 0.5.
	/// </summary>
	IEnumerator AnimFlechaArriba () 
	{
		float currentTime = 0.0f;
	
		Keyframe[] kfx = new Keyframe[2];
		kfx[0].time = 0f;
		kfx[0].value = 960;
		kfx[1].time = 1f;
		kfx[1].value = 693;
		AnimationCurve animFlecha = new AnimationCurve(kfx);

		// The start position is applied before SetActive(true), so the panel appears already at y
		// 960.
		float curveAmount = animFlecha.Evaluate (currentTime);
		panelAriba.transform.localPosition = new Vector3(0, curveAmount,0);
		panelAriba.SetActive (true);

		while (currentTime < 1) 
		{
			// Uses showSpeed, so the move lasts about 1/showSpeed seconds.
			currentTime += Time.deltaTime * showSpeed;
			curveAmount = animFlecha.Evaluate (currentTime);
			panelAriba.transform.localPosition = new Vector3 (0, curveAmount, 0);
			yield return null;
		}
		yield return null;
	}

	/// <summary>
	/// Moves this panel vertically along the show curve while the curve value is below 0, and stops
	/// on the first frame it reaches 0 or more; that first non-negative value is the last position
	/// set. If show is already 0 or more at time 0, the loop never runs and the panel is not moved.
	/// </summary>
	IEnumerator AnimacionPanel () 
	{
		float currentTime = 0.0f;
		float curveAmount = show.Evaluate (currentTime);

		while (curveAmount < 0) 
		{
			currentTime += Time.deltaTime * showSpeed;
			curveAmount = show.Evaluate (currentTime);
			gameObject.GetComponent<RectTransform>().localPosition = new Vector3 (0, curveAmount, 0);
			yield return null;
		}
	}

	/// <summary>
	/// Runs whenever the panel is deactivated, including from every play branch of Show. It puts
	/// home icons at x -1500 and away icons at x 1500 and hides the top panel, so the next Show
	/// always starts the kit and arrow animations from this fixed state.
	/// </summary>
	void OnDisable () 
	{
		
		List<Image> locales = new List<Image>();
		List<Image> visitantes = new List<Image>();

		locales.Add (local1Equip);
		locales.Add (local2Equip);
		locales.Add (local3Equip);
		locales.Add (local4Equip);
		locales.Add (local5Equip);
		locales.Add (local6Equip);
		locales.Add (local7Equip);
		locales.Add (local8Equip);

		visitantes.Add (visitante1Equip);
		visitantes.Add (visitante2Equip);
		visitantes.Add (visitante3Equip);
		visitantes.Add (visitante4Equip);
		visitantes.Add (visitante5Equip);
		visitantes.Add (visitante6Equip);
		visitantes.Add (visitante7Equip);
		visitantes.Add (visitante8Equip);

		foreach (var item2 in visitantes) 
		{
			item2.rectTransform.localPosition = new Vector3 (1500, 0, 0);
		}
		foreach (var item in locales) 
		{
			item.rectTransform.localPosition = new Vector3 (-1500, 0, 0);
			
		}
		panelAriba.SetActive (false);
	}



}
