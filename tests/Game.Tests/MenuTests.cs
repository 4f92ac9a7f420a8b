// The main-menu jobs (new career, navigation, top bar, player and team panels, pop-ups, cross-promotion) and the
// shop jobs (sections, buying, luxury, equipment, hair colour, shop tutorial), then the rules they rest on.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Reads GameManager.Instance on every access, so after World.Restart or World.Start it reaches
    /// the new instance rather than one kept from an earlier run.
    /// </summary>
    static GameManager GM { get { return GameManager.Instance; } }
    /// <summary>
    /// Also goes through the getter on each use, so saved fields read here come from whatever
    /// GamePersistentData the current instance has loaded, including the data reloaded after a
    /// restart.
    /// </summary>
    static PersistentData Datos { get { return GameManager.Instance.GamePersistentData; } }

    // The saved career, its shop opened on one section (BotonEquipamiento, BotonLujo, ...).
    static void TiendaAbierta(int monedas, string seccion)
    {
        // The career must exist before the coins are set, because the coins belong to the
        // persistent data that career creation sets up.
        Career.Create();
        Datos.Coins = monedas;
        // Show 4 is the shop, the fourth entry of the panel order checked in the navigation case;
        // each one-second wait lets the panel's slide finish before the next click lands.
        World.NoErrors(World.Run("click MainMenuManager.Show 4", "seconds 1", "click PanelTienda." + seccion, "seconds 1"));
    }

    // The saved career with the player panel open.
    static PanelEquipamiento PanelJugadorAbierto()
    {
        Career.Create();
        // Show 1 opens the player panel, and the second of waiting lets its slide settle before
        // the equipment component is looked up.
        World.NoErrors(World.Run("click MainMenuManager.Show 1", "seconds 1"));
        return World.Find<PanelEquipamiento>();
    }

    // ------------------------------------------------------------------ issue 3: the menu jobs

    [Fact]
    public void NewCareer_NameNumberLookAndClub_ShowsTheMenuAndSavesTheCareer()
    {
        // Scene 0 is the start screen; five frames, a touch and fifteen more frames carry the game
        // through to scene 2, which the next line confirms.
        World.Start(0);
        World.Run("frames 5", "touch", "frames 15");
        Assert.Equal(2, EngineHost.ActiveSceneIndex);
        PanelInicioJuego inicio = World.Find<PanelInicioJuego>();
        // The fifth offer slot shows the club behind opcion1, upper-cased, with a starting salary
        // of 20.
        Assert.Equal(TeamsDB.GetTeamName("name", inicio.opcion1.ToString()).ToUpper(), inicio.equipo5.text);
        Assert.Equal("20", inicio.equipo5Sueldo.text);

        World.NoErrors(World.Run("type PanelInicioJuego.nombre ANA", "click PanelInicioJuego.ButtonOk"));
        Assert.Equal("ANA", Datos.Nombre);
        // Accepting a name moves the form on to the shirt number input.
        Assert.True(inicio.inputDorsal.activeInHierarchy);
        World.NoErrors(World.Run("type PanelInicioJuego.dorsal 23", "click PanelInicioJuego.ButtonOk"));
        // The number 23 is stored as two digits: the right one, 3, and the left one, 2.
        Assert.Equal(3, Datos.DorsalDerecha);
        Assert.Equal(2, Datos.DorsalIzquierda);
        Assert.True(World.Find<CreacionPersonaje>().gameObject.activeInHierarchy);
        Assert.False(inicio.panelBotones.activeInHierarchy);

        // Skin choice 2 is stored as "piel3", one above the index, while the hair index 4 is
        // stored as it stands; boot choice 1 becomes "basica_blanca".
        World.NoErrors(World.Run("click CreacionPersonaje.ElegirPiel 2", "click CreacionPersonaje.ElegirPelo 4",
            "click CreacionPersonaje.ElegirColor 2", "click CreacionPersonaje.ElegirBotas 1", "click CreacionPersonaje.Aceptar"));
        Assert.Equal("piel3", Datos.Textura);
        Assert.Equal(4, Datos.PeloIndex);
        Assert.Equal("basica_blanca", Datos.Botas);
        Assert.NotNull(Datos.Cuerpo);
        Assert.True(inicio.panelBotones.activeInHierarchy);
        Assert.Contains("ANA, ", inicio.bienvenida.text);

        // opcion1 is read before the club is chosen, because it is the key the chosen club must
        // carry.
        int clave = inicio.opcion1;
        World.NoErrors(World.Run("click PanelInicioJuego.DarleAlEscudo ButtonEspaña", "seconds 1", "click PanelInicioJuego.BotonOK", "seconds 2"));
        // Spanish third-division keys run from 33 to 48, so a key maps to team clave - 33 + 1 in
        // 1..16; key 40, for example, gives team 8.
        Assert.Equal(clave - 33 + 1, Datos.Team);
        Assert.Same(GM.ligaEspanola3, GM.ligaJugador);
        // Team is 1-based and the league list is 0-based, hence the index Team - 1.
        Assert.Equal(clave, GM.ligaJugador[Datos.Team - 1].Key);
        // The gained coins match the salary of 20 shown on the offer, while the top bar below
        // still shows 0 coins.
        Assert.Equal(20, Datos.GainedCoins);
        MainMenuManager menu = World.Find<MainMenuManager>();
        string club = GM.ligaJugador[Datos.Team - 1].Name.ToUpper();
        Assert.Equal("ANA", menu.nombre.text);
        Assert.Equal(club, menu.infoJugador.text);
        Assert.EndsWith("18", menu.edad.text);
        Assert.Same(menu.banderas[4], menu.banderaPais.sprite);
        TopBar barra = World.Find<TopBar>();
        Assert.Equal("0", barra.monedas.text);
        Assert.Equal("15/15", barra.energia.text);
        TutorialInicio tuto = World.Find<TutorialInicio>();
        Assert.True(tuto.gameObject.activeInHierarchy);
        Assert.Contains("ANA", tuto.mensajeEntrenador.text);
        Assert.Contains(club, tuto.mensajeEntrenador.text);

        // The tutorial clicks go screen, screen, ball, screen; after them the start panel is gone
        // and only the blocking panel of the tutorial stays up.
        World.NoErrors(World.Run("click TutorialInicio.TouchScreen", "click TutorialInicio.TouchScreen", "click TutorialInicio.BotonBola",
            "click TutorialInicio.TouchScreen"));
        Assert.False(inicio.gameObject.activeInHierarchy);
        Assert.True(tuto.panelBloqueo.activeInHierarchy);

        // The "prefs" command returns the stored preferences as text, so these checks prove that
        // the league, the name and the started flag were written to storage, not only held in
        // memory.
        string prefs = World.Run("prefs");
        Assert.Contains("ligaJugador = ligaEspanola3", prefs);
        Assert.Contains("\"Nombre\":\"ANA\"", prefs);
        Assert.Contains("\"Iniciado\":\"True\"", prefs);

        // The avatar (body, head, hair) is built again after a scene change, and the saved body survives it.
        World.Run("scene 2", "frames 10");
        // Three active renderers under the photo slot means body, head and hair were all rebuilt
        // by the new scene.
        Assert.Equal(3, World.Find<MainMenuManager>().posJugadorFoto.GetComponentsInChildren<Renderer>().Count(r => r.gameObject.activeInHierarchy));
        Assert.Contains("\"Cuerpo\":\"futbolista_rigged\"", World.Run("prefs"));
    }

    [Fact]
    public void NewCareer_EmptyNameIsKeptButAnEmptyNumberIsRefusedAndTheCareerStartsOverAfterARestart()
    {
        World.Start(0);
        World.Run("frames 5", "touch", "frames 15");
        // Typing with no text leaves the name empty, and the empty name is kept rather than
        // refused.
        World.NoErrors(World.Run("type PanelInicioJuego.nombre", "click PanelInicioJuego.ButtonOk"));
        Assert.Equal("", Datos.Nombre);

        // An empty number sends the form back to the name panel instead of going on to character
        // creation.
        string salida = World.Run("type PanelInicioJuego.dorsal", "click PanelInicioJuego.ButtonOk");
        World.NoErrors(salida);
        PanelInicioJuego inicio = World.Find<PanelInicioJuego>();
        Assert.True(inicio.panelNombre.activeInHierarchy);
        Assert.False(World.Find<CreacionPersonaje>().gameObject.activeInHierarchy);
        // At this point the career is already marked as started, yet Team is still 0, so no club
        // has been picked.
        Assert.True(Datos.Iniciado);
        Assert.Equal(0, Datos.Team);

        // Saved with Iniciado but no club: the next start offers the new career again instead of failing.
        World.Restart(0);
        salida = World.Run("frames 5", "touch", "frames 15");
        World.NoErrors(salida);
        Assert.True(World.Find<PanelInicioJuego>().gameObject.activeInHierarchy);
        Assert.True(World.Find<PanelInicioJuego>().panelNombre.activeInHierarchy);
    }

    [Fact]
    public void Navigation_ShowOpensEachPanelAndAtrasClosesItAndBringsTheButtonsBack()
    {
        Career.Create();
        MainMenuManager menu = World.Find<MainMenuManager>();
        // The order matches the Show numbers: Show i opens paneles[i - 1].
        Component[] paneles = { menu.menuJugador, menu.menuEntrenar, menu.menuEquipo, menu.menuTienda, menu.menuLiga };
        // A real canvas sits at the screen's centre: each panel's slide keeps the panel's own height.
        GameObject.Find("Canvas").transform.position = new Vector3(540f, 960f, 0f);
        for (int i = 1; i <= 5; i++)
        {
            World.NoErrors(World.Run("click MainMenuManager.Show " + i, "seconds 1"));
            Assert.True(paneles[i - 1].gameObject.activeInHierarchy, "panel " + i);
            // A local y of 0 means the slide-in ended at the panel's resting height; the last
            // argument compares to 3 decimals.
            Assert.Equal(0f, paneles[i - 1].transform.localPosition.y, 3);
            Assert.True(menu.panelBloqueBotones.activeInHierarchy);
            // While a panel is open, the menu buttons are shrunk to a scale of 0 and the block
            // panel covers them; Atras brings them back to scale 1 and shows the play button.
            Assert.Equal(0f, menu.boton1.transform.localScale.x, 3);
            World.NoErrors(World.Run("click MainMenuManager.Atras", "seconds 1"));
            Assert.False(paneles[i - 1].gameObject.activeInHierarchy, "panel " + i);
            Assert.False(menu.panelBloqueBotones.activeInHierarchy);
            Assert.Equal(1f, menu.boton5.transform.localScale.x, 3);
            Assert.True(menu.botonPlay.activeInHierarchy);
        }
    }

    [Fact]
    public void TopBar_ShowsCoinsAndEnergyCountsDownAndRefillsUpToFifteen()
    {
        Career.Create();
        TopBar barra = World.Find<TopBar>();
        Datos.Coins = 120;
        // The coins are set directly, so one frame is needed for the bar to redraw them.
        World.Run("frames 1");
        Assert.Equal("120", barra.monedas.text);
        Assert.Equal("15/15", barra.energia.text);
        Assert.Equal("FULL", barra.tiempoHastaEnergia.text);

        GM.RestarEnergia(1);
        World.Run("frames 1");
        Assert.Equal("14/15", barra.energia.text);
        // Spending one point starts a 30-minute countdown, and one frame later it reads 29:59.
        Assert.Equal("29:59", barra.tiempoHastaEnergia.text);
        // The lowered stamina is saved to storage at once, with no explicit save call.
        Assert.Contains("\"Stamina\":\"14\"", PlayerPrefs.GetString("GamePersistentData"));

        // The interval is over: one point back and the clock restarts.
        Datos.TiempoCuentaAtras = DateTime.Now.AddMinutes(-30);
        // The first frame adds the point back to Stamina, but the label is read only after a
        // second frame, which redraws it as 15/15 and FULL.
        World.Run("frames 1");
        Assert.Equal(15, Datos.Stamina);
        World.Run("frames 1");
        Assert.Equal("15/15", barra.energia.text);
        Assert.Equal("FULL", barra.tiempoHastaEnergia.text);

        // Full: however long ago the clock started, nothing more is added.
        Datos.TiempoCuentaAtras = DateTime.Now.AddHours(-5);
        World.Run("frames 3");
        Assert.Equal(15, Datos.Stamina);
    }

    [Fact]
    public void PlayerAndTeamPanels_ShowTheStatsTotalsAndTheClub()
    {
        Career.Create();
        // Four played and three won give a win bar of 3 / 4 = 0.75, checked to one decimal.
        Datos.TotalPartidos = 4;
        Datos.TotalGanados = 3;
        Datos.TotalGoals = 2;
        World.NoErrors(World.Run("click MainMenuManager.Show 1", "seconds 2"));
        PanelJugador jugador = World.Find<PanelJugador>();
        string club = GM.ligaJugador[Datos.Team - 1].Name.ToUpper();
        Assert.Equal("ANA", jugador.nombre.text);
        Assert.EndsWith(club, jugador.equipo.text);
        // 30 is the potency a new career starts with; the equipment cases build their totals on
        // it, for example 30 + 2 = 32 with boot 0.
        Assert.Equal("30", jugador.numPot.text);
        Assert.EndsWith("\n4", jugador.jugados.text);
        Assert.EndsWith("\n3", jugador.ganados.text);
        Assert.EndsWith("\n2", jugador.goles.text);
        Assert.Equal(0.75f, jugador.winBar.fillAmount, 1);
        Assert.NotNull(jugador.cuerpo);

        World.NoErrors(World.Run("click MainMenuManager.Atras", "seconds 1", "click MainMenuManager.Show 3", "seconds 1"));
        // Two clubs ahead on points put the player's club third.
        GM.ligaJugador[Datos.Team % 16].Puntos = 3;
        GM.ligaJugador[(Datos.Team + 1) % 16].Puntos = 1;
        // The points are set before PanelEquipo.Show, so the position is computed from the changed
        // table.
        World.NoErrors(World.Run("click PanelEquipo.Show"));
        PanelEquipo equipo = World.Find<PanelEquipo>();
        Assert.Equal(club, equipo.nombre.text);
        Assert.EndsWith(" 3", equipo.division.text);
        Assert.Equal(Localization.GetString(GM.GameLanguage, "España").ToUpper(), equipo.pais.text);
        Assert.Equal("3", equipo.posicion.text);
    }

    [Fact]
    public void RewardNotification_ShowsPopUpFourOnceAndClearsTheSavedFlag()
    {
        Career.Create();
        // The flag is saved before scene 2 loads again, so the menu reads it from storage on
        // start.
        Datos.NotificationReward = true;
        GM.SaveData();
        World.NoErrors(World.Run("scene 2", "frames 2"));
        PanelPopUp popUp = World.Find<PanelPopUp>();
        Assert.True(popUp.gameObject.activeInHierarchy);
        // Only pop-up 4 is active, and slot 0 stays off.
        Assert.True(popUp.popUps[4].activeSelf);
        Assert.False(popUp.popUps[0].activeSelf);
        // Showing the pop-up clears the flag in memory and in storage, so closing it and reloading
        // the scene brings no second pop-up.
        Assert.False(Datos.NotificationReward);
        Assert.DoesNotContain("\"NotificationReward\":\"True\"", PlayerPrefs.GetString("GamePersistentData"));

        World.NoErrors(World.Run("click PanelPopUp.Cerrar", "scene 2", "frames 2"));
        Assert.False(World.Find<PanelPopUp>().gameObject.activeInHierarchy);
    }

    [Fact]
    public void NoEnergyPanel_VideosGiveEnergyOrCoinsAndTheShopButtonOpensRealMoney()
    {
        Career.Create();
        Datos.Stamina = 0;
        // With no stamina, picking a training opens the no-energy panel and the game stays in
        // scene 2.
        World.NoErrors(World.Run("click MainMenuManager.Show 2", "seconds 1", "click PanelEntrenar.Entreno 1"));
        PanelNoEnergia panel = World.Find<PanelNoEnergia>();
        Assert.True(panel.gameObject.activeInHierarchy);
        Assert.Equal(2, EngineHost.ActiveSceneIndex);

        World.NoErrors(World.Run("click PanelNoEnergia.ShowVideoEnergia"));
        // The energy video refills stamina from 0 to the full 15 and closes the panel.
        Assert.Equal(15, Datos.Stamina);
        Assert.False(panel.gameObject.activeInHierarchy);

        Datos.Stamina = 0;
        int monedas = Datos.Coins;
        World.NoErrors(World.Run("click PanelEntrenar.Entreno 3", "click PanelNoEnergia.ShowVideoDinero"));
        // The money video adds 50 coins and also closes the panel.
        Assert.Equal(monedas + 50, Datos.Coins);
        Assert.False(panel.gameObject.activeInHierarchy);

        // The shop button in the no-energy panel leaves training and opens the shop directly on
        // its real-money page.
        World.NoErrors(World.Run("click PanelEntrenar.Entreno 2", "click PanelNoEnergia.IrALaTienda", "seconds 2"));
        MainMenuManager menu = World.Find<MainMenuManager>();
        Assert.False(menu.menuEntrenar.gameObject.activeInHierarchy);
        Assert.True(menu.menuTienda.gameObject.activeInHierarchy);
        Assert.True(menu.menuTienda.panelDineroReal.activeInHierarchy);
    }

    [Fact]
    public void CrossPromotion_ShowsOncePerRunPlayPrintsItsLinkAndQuitHidesIt()
    {
        Career.Create();
        // salio is static, so it survives between cases; it is reset here so the promotion is
        // shown again on this scene load.
        CrossPromoScript.salio = false;
        World.Run("scene 2", "frames 2");
        CrossPromoScript promo = World.Find<CrossPromoScript>();
        // The promotion's visible panel is its first child; the script's own object stays active
        // after Play.
        GameObject panel = promo.transform.GetChild(0).gameObject;
        Assert.True(panel.activeSelf);

        TextWriter consola = Console.Out;
        StringWriter impreso = new StringWriter();
        // OpenURL is seen here only as a console line, so the output is captured, and the finally
        // block puts the console back even when the run fails.
        Console.SetOut(impreso);
        try { World.NoErrors(World.Run("click CrossPromoScript.OnClickPlay")); }
        finally { Console.SetOut(consola); }
        // The printed link is the one at gameToShow in gameLinks.
        Assert.Contains("OpenURL: " + promo.gameLinks[promo.gameToShow], impreso.ToString());
        Assert.False(panel.activeSelf);

        World.Run("scene 2", "frames 2");
        promo = World.Find<CrossPromoScript>();
        // A second load in the same run keeps the panel hidden, which is the once-per-run rule;
        // Quit then deactivates the whole promotion object.
        Assert.False(promo.transform.GetChild(0).gameObject.activeSelf);
        World.NoErrors(World.Run("click CrossPromoScript.OnClickQuit"));
        Assert.False(promo.gameObject.activeSelf);
    }

    // ------------------------------------------------------------------ issue 4: the shop jobs

    [Fact]
    public void ShopSections_OpenTheirPagesGoBackAndTheTopBarOpensRealMoney()
    {
        TiendaAbierta(0, "BotonEquipamiento");
        PanelTienda tienda = World.Find<PanelTienda>();
        // The equipment section opens on the boots page, and the section buttons, drinks among
        // them, are hidden while it is open.
        Assert.True(tienda.panelEquipamiento.activeInHierarchy);
        Assert.True(tienda.panelBotas.activeInHierarchy);
        Assert.False(tienda.botonBebidas.activeInHierarchy);
        World.NoErrors(World.Run("click PanelTienda.BotonPelo"));
        Assert.True(tienda.panelPelo.activeInHierarchy);
        Assert.False(tienda.panelBotas.activeInHierarchy);
        World.NoErrors(World.Run("click PanelTienda.BotonAccesorios"));
        Assert.True(tienda.panelAccesorios.activeInHierarchy);
        Assert.False(tienda.panelPelo.activeInHierarchy);
        World.NoErrors(World.Run("click PanelTienda.BotonBotas"));
        Assert.True(tienda.panelBotas.activeInHierarchy);

        // Atras from a section page goes back to the section list and leaves the shop open.
        World.NoErrors(World.Run("click MainMenuManager.Atras", "seconds 1"));
        Assert.True(tienda.gameObject.activeInHierarchy);
        Assert.False(tienda.panelEquipamiento.activeInHierarchy);
        Assert.True(tienda.botonBebidas.activeInHierarchy);

        World.NoErrors(World.Run("click PanelTienda.BotonBebidas", "seconds 1"));
        Assert.True(tienda.panelBebidas.activeInHierarchy);
        World.NoErrors(World.Run("click MainMenuManager.Atras", "seconds 1", "click PanelTienda.BotonLujo", "seconds 1"));
        Assert.True(tienda.panelVehiculos.activeInHierarchy);
        World.NoErrors(World.Run("click PanelTienda.BotonCasas"));
        Assert.True(tienda.panelCasas.activeInHierarchy);
        // The luxury pages replace each other: opening extreme luxury hides houses.
        World.NoErrors(World.Run("click PanelTienda.BotonLujoExtremo"));
        Assert.True(tienda.panelLujoExtremo.activeInHierarchy);
        Assert.False(tienda.panelCasas.activeInHierarchy);
        World.NoErrors(World.Run("click MainMenuManager.Atras", "seconds 1", "click PanelTienda.BotonDineroReal", "seconds 1"));
        Assert.True(tienda.panelDineroReal.activeInHierarchy);

        // Back to the list, out of the shop, then in again from the top bar.
        World.NoErrors(World.Run("click MainMenuManager.Atras", "seconds 1", "click MainMenuManager.Atras", "seconds 1"));
        Assert.False(tienda.gameObject.activeInHierarchy);
        // The top-bar coin button opens the shop straight on the real-money page.
        World.NoErrors(World.Run("click TopBar.BotesTienda", "seconds 1"));
        Assert.True(tienda.gameObject.activeInHierarchy);
        Assert.True(tienda.panelDineroReal.activeInHierarchy);
    }

    [Fact]
    public void Buying_ChargesThePriceMarksTheItemAndSurvivesARestartButNotWithTooFewCoins()
    {
        TiendaAbierta(950, "BotonEquipamiento");
        Equipamiento equipo = World.Find<Equipamiento>();
        // A second press on an owned item charges nothing.
        World.NoErrors(World.Run("click PanelTienda.BotonPelo", "click Equipamiento.ComprarPelo 0", "click Equipamiento.ComprarPelo 0"));
        // 950 - 800 = 150 is the price of hair 0, charged once even though it was pressed twice.
        Assert.Equal(800, Datos.Coins);
        Assert.True(GM.pelosComprados[0].comprado);
        Assert.Equal(1, GM.pelosComprados[0].indice);

        // Coins equal to the price are enough.
        World.NoErrors(World.Run("click PanelTienda.BotonBotas", "click Equipamiento.ComprarBota 1"));
        // Boot 1 costs the remaining 800, and coins equal to the price are accepted, leaving 0.
        Assert.Equal(0, Datos.Coins);
        Assert.True(GM.botasCompradas[1].comprado);
        Assert.Equal(3, GM.botasCompradas[1].modPrecision);
        // The "Image" child of a boot button marks the boots that are owned: boot 1 shows it and
        // boot 0 does not.
        Assert.True(equipo.botonBota[1].transform.FindChild("Image").gameObject.activeSelf);
        Assert.False(equipo.botonBota[0].transform.FindChild("Image").gameObject.activeSelf);

        World.NoErrors(World.Run("click PanelTienda.BotonAccesorios", "click Equipamiento.ComprarAccesorio 0"));
        // With 0 coins the accessory is refused: the no-money panel opens and nothing is charged
        // or marked as bought.
        Assert.True(equipo.panelNoMoney.activeInHierarchy);
        Assert.Equal(0, Datos.Coins);
        Assert.False(GM.accesoriosComprados[0].comprado);

        World.Restart(0);
        World.Run("frames 5", "touch", "frames 15");
        Assert.Equal(2, EngineHost.ActiveSceneIndex);
        Assert.Equal(0, Datos.Coins);
        Assert.True(GM.botasCompradas[1].comprado);
        // After the restart the boot's texture is loaded again, "bota2" for index 1, one above the
        // index.
        Assert.Equal("bota2", GM.botasCompradas[1].textura.name);
        Assert.True(GM.pelosComprados[0].comprado);
        Assert.False(GM.accesoriosComprados[0].comprado);
    }

    [Fact]
    public void Luxury_SetsTheSalaryMultiplierAndThePlusFlags()
    {
        TiendaAbierta(100000, "BotonLujo");
        // With 100000 coins every purchase goes through; the six prices add up to 61000, leaving
        // 39000.
        World.NoErrors(World.Run("click Lujo.ComprarLujo 9", "click Lujo.ComprarLujo 10", "click Lujo.ComprarLujo 4",
            "click Lujo.ComprarLujo 5", "click Lujo.ComprarLujo 12", "click Lujo.ComprarLujo 14"));
        // The salary multiplier ends at 0.75 and each of the four plus flags is set by these
        // purchases.
        Assert.Equal(0.75f, Datos.XSueldo, 3);
        Assert.True(Datos.PlusAficion);
        Assert.True(Datos.PlusEntrenador);
        Assert.True(Datos.PlusEntrenos);
        Assert.True(Datos.PlusEventos);
        Assert.Equal(100000 - 8000 - 15000 - 3000 - 3000 - 12000 - 20000, Datos.Coins);
        Assert.True(GM.lujoComprados[12].comprado);
        // Item 12 carries no recharge minutes.
        Assert.Equal(0, GM.lujoComprados[12].modTiempoMin);
    }

    [Fact]
    public void Equip_SwapsTheModifiersWithoutCountingThemTwice()
    {
        PanelEquipamiento equip = PanelJugadorAbierto();
        foreach (int i in new[] { 0, 2 })
        {
            // Only boots 0 and 2 are marked as bought and given stats here: boot 0 adds 2 potency
            // and 1 stamina, and boot 2 adds 5 and 2.
            GM.botasCompradas[i].comprado = true;
            GM.botasCompradas[i].modPotencia = i == 0 ? 2 : 5;
            GM.botasCompradas[i].modResistencia = i == 0 ? 1 : 2;
            GM.botasCompradas[i].textura = Resources.Load<Texture>("Botas/bota" + (i + 1));
        }
        GM.accesoriosComprados[0].comprado = true; GM.accesoriosComprados[0].modPotencia = 1;
        GM.accesoriosComprados[1].comprado = true; GM.accesoriosComprados[1].modPrecision = 2;

        equip.BotonBotas();
        equip.EquiparBotas(0);
        // Against the starting 30 / 30, boot 0 gives 32 potency and 31 stamina.
        Assert.Equal(32, Datos.Potencia);
        Assert.Equal(31, Datos.Resistencia);
        equip.EquiparBotas(2);
        // Swapping to boot 2 takes off boot 0's bonus before adding its own: 30 + 5 = 35 and 30 +
        // 2 = 32.
        Assert.Equal(35, Datos.Potencia);
        Assert.Equal(32, Datos.Resistencia);
        Assert.Equal("bota3", Datos.Botas);
        Assert.False(GM.botasCompradas[0].equipado);
        // Equipping the boot already worn adds nothing, so potency stays at 35.
        equip.EquiparBotas(2);
        Assert.Equal(35, Datos.Potencia);

        equip.BotonAccesorios();
        equip.EquiparAccesorios(0);
        // Accessory 0 adds 1 to the 35 from the boots, giving 36.
        Assert.Equal(36, Datos.Potencia);
        equip.EquiparAccesorios(1);
        // Accessory 1 replaces accessory 0: its 1 potency is removed, giving 35, and 2 precision
        // is added, giving 32.
        Assert.Equal(35, Datos.Potencia);
        Assert.Equal(32, Datos.Precision);

        // Hair carries no stats; "NO DISPONIBLE" (not bought) cannot be equipped.
        GM.pelosComprados[3].comprado = true; GM.pelosComprados[3].name = "Quiff"; GM.pelosComprados[3].indice = 4;
        equip.BotonPelos();
        equip.EquiparPelos(1);
        Assert.Equal(2, Datos.PeloIndex);
        equip.EquiparPelos(3);
        // A frame is needed before the panel's hair model is rebuilt and can be checked.
        World.Run("frames 1");
        Assert.Equal(4, Datos.PeloIndex);
        Assert.Equal(35, Datos.Potencia);
        Assert.Equal("pelazo", World.Find<PanelJugador>().pelo.name);

        // Quitting right after equipping keeps the equipment: the game saves when it closes.
        World.Run("click PanelEquipamiento.Close", "quit");
        World.Restart(0);
        World.Run("frames 5", "touch", "frames 15");
        Assert.Equal(35, Datos.Potencia);
        Assert.Equal(32, Datos.Precision);
        Assert.Equal("bota3", Datos.Botas);
        Assert.Equal(4, Datos.PeloIndex);
        Assert.True(GM.accesoriosComprados[1].equipado);
    }

    [Fact]
    public void HairColour_CostsOneEnergyAndOneIsEnough()
    {
        PanelEquipamiento equip = PanelJugadorAbierto();
        equip.BotonPelos();
        // Five points are enough for one colour change, which costs one point and is saved at
        // once.
        Datos.Stamina = 5;
        equip.CambiarColor();
        Assert.True(equip.panelColores.activeInHierarchy);
        equip.ColorSelect(2);
        Assert.Equal(4, Datos.Stamina);
        Assert.Equal(equip.colores[2], Datos.Color);
        // Choosing a colour closes the colour panel.
        Assert.False(equip.panelColores.activeInHierarchy);
        Assert.Contains("\"Stamina\":\"4\"", PlayerPrefs.GetString("GamePersistentData"));

        World.Run("frames 1");
        // A single point still pays for a change, dropping stamina to 0 without opening the
        // no-energy panel.
        Datos.Stamina = 1;
        equip.CambiarColor();
        equip.ColorSelect(3);
        Assert.Equal(0, Datos.Stamina);
        Assert.Equal(equip.colores[3], Datos.Color);
        PanelNoEnergia sinEnergia = World.Find<PanelNoEnergia>();
        Assert.False(sinEnergia.gameObject.activeInHierarchy);

        // With 0 stamina the colour panel is not opened; the no-energy panel appears and stamina
        // does not go below 0.
        equip.CambiarColor();
        Assert.True(sinEnergia.gameObject.activeInHierarchy);
        Assert.Equal(0, Datos.Stamina);
    }

    [Fact]
    public void ShopTutorial_GrantsTheCoinsBuysAndEquipsBootZeroAndIsSavedAsDone()
    {
        Career.Create();
        // The tutorial is shown directly rather than waiting for the menu to start it.
        World.Find<TutorialTienda>().Show();
        World.NoErrors(World.Run("click TutorialTienda.Boton1", "seconds 1", "click TutorialTienda.Boton0", "seconds 1",
            "click TutorialTienda.Boton2", "click TutorialTienda.Boton3", "seconds 1", "click TutorialTienda.Boton4", "seconds 1",
            "click TutorialTienda.Boton5", "click TutorialTienda.Boton6", "click TutorialTienda.BotonFinal"));
        // The tutorial grants 500 coins and then buys boot 0 for 300, leaving 200.
        Assert.Equal(500 - 300, Datos.Coins);
        Assert.True(GM.botasCompradas[0].comprado);
        Assert.True(GM.botasCompradas[0].equipado);
        Assert.Equal("bota1", Datos.Botas);
        // Boot 0 is also equipped, which adds 2 to the starting potency of 30.
        Assert.Equal(32, Datos.Potencia);
        Assert.True(Datos.TutorialTienda);
        Assert.Contains("\"TutorialTienda\":\"True\"", PlayerPrefs.GetString("GamePersistentData"));
        Assert.False(World.Find<TutorialTienda>().gameObject.activeInHierarchy);
        // At the end, the tutorial and the shop are both closed and the main music is playing
        // again.
        Assert.False(World.Find<PanelTienda>().gameObject.activeInHierarchy);
        Assert.Same(World.Find<MainMenuManager>().musicaMain, AudioManager.Instance.musicaActual);

        // A tutorial shown again (quit before its end) does not grant the coins a second time.
        World.Find<TutorialTienda>().Show();
        World.NoErrors(World.Run("click TutorialTienda.Boton1", "seconds 1", "click TutorialTienda.Boton0", "seconds 1",
            "click TutorialTienda.Boton2"));
        // A second pass stops before the end, and the coins stay at 200: nothing is granted a
        // second time.
        Assert.Equal(200, Datos.Coins);
    }

    // ------------------------------------------------------------------ the rules

    [Fact]
    public void EnergyRefill_TimeAwayAddsWholeIntervalsAndKeepsTheRest()
    {
        Career.Create();
        Datos.Stamina = 10;
        // 75 minutes away is two whole 30-minute intervals plus 15 minutes over.
        Datos.TiempoCuentaAtras = DateTime.Now.AddMinutes(-75);
        World.Run("scene 2", "frames 1");
        // The two intervals add 2 points to 10, giving 12.
        Assert.Equal(12, Datos.Stamina);
        // The 15 spare minutes count toward the next point, so about 15 minutes remain and the
        // clock reads 14:5x.
        Assert.StartsWith("14:5", World.Find<TopBar>().tiempoHastaEnergia.text);
    }

    [Fact]
    public void UnlimitedEnergy_ShowsFreeAndTheHoursLeftEvenBelowOneHour()
    {
        Career.Create();
        Datos.TiempoIlimitado = true;
        // One hour of unlimited energy that began two seconds ago leaves 0:59:5x, shown in hours
        // even below one hour, and the energy label reads FREE.
        Datos.TiempoComprado = 1;
        Datos.TiempoEmpiezaComprado = DateTime.Now.AddSeconds(-2);
        World.Run("scene 2", "frames 1");
        TopBar barra = World.Find<TopBar>();
        Assert.Equal("FREE", barra.energia.text);
        Assert.StartsWith("0:59:5", barra.tiempoHastaEnergia.text);
        int antes = Datos.Stamina;
        GM.RestarEnergia(1);
        // While unlimited, spending energy leaves stamina unchanged.
        Assert.Equal(antes, Datos.Stamina);

        // A start two hours back is past the one hour bought, so one frame later unlimited energy
        // is switched off.
        Datos.TiempoEmpiezaComprado = DateTime.Now.AddHours(-2);
        World.Run("frames 1");
        Assert.False(Datos.TiempoIlimitado);
    }

    [Fact]
    public void FirstOffers_EachCountryDrawsFromItsThirdDivisionKeys()
    {
        // Twelve seeds, each starting in scene 2 directly, check that every draw stays inside its
        // range.
        for (int seed = 1; seed <= 12; seed++)
        {
            World.Start(2, seed);
            World.Run("frames 1");
            PanelInicioJuego inicio = World.Find<PanelInicioJuego>();
            // Each country's third-division keys form a block of 16, and the blocks lie 48 apart:
            // 33-48, 81-96, 129-144, 177-192 and 225-240.
            Assert.InRange(inicio.opcion1, 33, 48);
            Assert.InRange(inicio.opcion2, 81, 96);
            Assert.InRange(inicio.opcion3, 129, 144);
            Assert.InRange(inicio.opcion4, 177, 192);
            Assert.InRange(inicio.opcion5, 225, 240);
            Assert.EndsWith(" 3", inicio.equipo1Division.text);
        }
    }

    [Fact]
    public void RechargeItems_ShortenTheEnergyIntervalAtOnce()
    {
        TiendaAbierta(10000, "BotonLujo");
        // Item 0 takes 0:30 off and item 1 1:00: the interval is 28:30.
        World.NoErrors(World.Run("click Lujo.ComprarLujo 0", "click Lujo.ComprarLujo 1"));
        // Item 1 stores its minute as modTiempoMin = 1.
        Assert.Equal(1, GM.lujoComprados[1].modTiempoMin);
        Datos.Stamina = 14;
        // Setting stamina to 14 with the clock at now starts a fresh countdown, so the first frame
        // shows 28:30 less a second, which is 28:29.
        Datos.TiempoCuentaAtras = DateTime.Now;
        World.Run("frames 1");
        Assert.Equal("28:29", World.Find<TopBar>().tiempoHastaEnergia.text);
    }

    [Fact]
    public void SeasonOver_BackFromAShopSectionOnlyGoesBackToTheList()
    {
        TiendaAbierta(0, "BotonBebidas");
        // Round 31 means the season is over, yet Atras from a section only returns to the shop
        // list and the season-end panel stays hidden.
        Datos.Jornada = 31;
        World.NoErrors(World.Run("click MainMenuManager.Atras", "seconds 1"));
        MainMenuManager menu = World.Find<MainMenuManager>();
        Assert.True(menu.menuTienda.gameObject.activeInHierarchy);
        Assert.False(menu.menuTienda.panelBebidas.activeInHierarchy);
        Assert.False(menu.panelfin.gameObject.activeInHierarchy);
    }

    [Fact]
    public void SeasonEnd_TheCoinLabelHeldForTheSalaryCountFollowsTheCoinsAgainAfterTheSeasonEndPanel()
    {
        Career.Create();
        // This is round 30, with the player's club on 80 points; SetTeams(30) lays out that
        // round's fixtures, and aftermatch makes the scene load as if coming back from a match.
        Datos.Jornada = 30;
        GM.ligaJugador[Datos.Team - 1].Puntos = 80;
        World.Find<PanelPartidos>().SetTeams(30);
        Datos.Coins = 100;
        GM.sueldoACobrar = 20;
        GM.aftermatch = true;
        World.Run("scene 2", "frames 10");
        TopBar barra = World.Find<TopBar>();
        // The label shows 80 rather than the 100 coins held, while the 20 salary is waiting to be
        // counted.
        Assert.Equal("80", barra.monedas.text);

        // The champion edition, then the season-end panel, which hides the bar; no salary count runs on this path.
        World.NoErrors(World.Run("click PanelPeriodico.Continuar", "frames 5", "click PanelPeriodico.Continuar", "frames 5",
            "click FinLiga.BotonContinueAPantallaDeAscensosYDespcensos", "frames 5", "click FinLiga.OfertasFinTemporada", "frames 5",
            "click FinLiga.BotonContinuar", "frames 5"));
        Assert.True(barra.gameObject.activeInHierarchy);
        // After the two newspaper pages and the season-end screens, the bar is active again and
        // shows the real coin count.
        Assert.Equal(Datos.Coins.ToString(), barra.monedas.text);
    }
}
