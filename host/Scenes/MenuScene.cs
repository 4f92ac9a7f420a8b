// Stand-in for the main-menu scene file (build index 2): the menu manager on the active "PanelPrincipal", the top
// bar, every menu panel (the season panels come from SeasonPanels), the shop's item catalogues, the button arrays
// and children the scripts look up, and the curves and speeds that let each animation end. Every other field left
// null is filled by SceneKit.Fill (the scene's component of a project type, a blank placeholder otherwise).
using UnityEngine;
using UnityEngine.UI;

public static class MenuScene
{
    public static void Build()
    {
        // The kits the clubs' EquipLocal/EquipVisitante name (blank art), kept by the game manager across scenes.
        if (GameManager.Instance.equipaciones.Length == 0)
            GameManager.Instance.equipaciones = Kits();

        GameObject canvas = SceneKit.Obj("Canvas");
        GameObject prefabs = SceneKit.Obj("Prefabs", null, false);
        // The avatar body, an asset that outlives the scene as the saved career's Cuerpo does (the save reloads it
        // by name): UpdateValues and UpdateOnlyFoto find its clone as "futbolista_rigged(Clone)".
        GameObject cuerpo = Resources.Load<GameObject>("futbolista_rigged");
        GameObject plataforma = SceneKit.Obj("plataforma", prefabs);

        // Main menu.
        GameObject principal = SceneKit.Obj("PanelPrincipal", canvas);
        MainMenuManager menu = SceneKit.Add<MainMenuManager>(principal);
        menu.botonPlay = SceneKit.Obj("BotonPlay", principal);
        // The photo and the five buttons start hidden (scale 0); UnHideButonsNew/MostrarBotones grow them.
        SceneKit.Obj("PanelFoto", SceneKit.Obj("PanelArriba", principal)).transform.localScale = Vector3.zero;
        GameObject[] botones = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            botones[i] = SceneKit.Obj("Boton" + (i + 1), principal);
            botones[i].transform.localScale = Vector3.zero;
            ShineAnim brillo = SceneKit.Add<ShineAnim>(SceneKit.Obj("Brillo", botones[i]));
            SceneKit.Add<Image>(brillo.gameObject);
            brillo.animSpeed = 1f;
        }
        menu.boton1 = botones[0]; menu.boton2 = botones[1]; menu.boton3 = botones[2]; menu.boton4 = botones[3]; menu.boton5 = botones[4];
        menu.panelBloqueBotones = SceneKit.Obj("PanelBloqueBotones", principal, false);
        // Order read by Start/UpdateValues: Alemania, Francia, Inglaterra, Italia, España.
        menu.banderas = SceneKit.Sprites("Banderas/", "Alemania", "Francia", "Inglaterra", "Italia", "España");
        // Hide runs time 0 to 1 (shown to hidden), UnHide 1 to 0.
        menu.animScaleBotones = AnimationCurve.Linear(0f, 1f, 1f, 0f);
        menu.speedScaleBotones = 4f;
        menu.velEntreBotones = 0.05f;
        menu.cuerpoPrefab = cuerpo;

        // Top bar.
        TopBar topBar = SceneKit.Comp<TopBar>("TopBar", canvas);
        topBar.movX = AnimationCurve.Linear(0f, 0f, 1f, 0f);
        topBar.movY = AnimationCurve.Linear(0f, 0f, 1f, 150f);
        topBar.animDes = AnimationCurve.Linear(0f, 1f, 1f, 0f);
        topBar.speedAnim = 2f;
        topBar.velCuentaDinero = 0.01f;

        // New career: name and shirt number, the look, the five offers, the coach tutorial.
        GameObject inicioGo = SceneKit.Obj("PanelInicioJuego", canvas);
        PanelInicioJuego inicio = SceneKit.Add<PanelInicioJuego>(inicioGo);
        inicio.panelNombre = SceneKit.Obj("PanelNombre", inicioGo);
        inicio.inputNombre = SceneKit.Obj("InputNombre", inicio.panelNombre);
        inicio.inputDorsal = SceneKit.Obj("InputDorsal", inicio.panelNombre, false);
        inicio.nombre = SceneKit.Comp<Text>("Text", inicio.inputNombre);
        inicio.dorsal = SceneKit.Comp<Text>("Text", inicio.inputDorsal);
        inicio.mensajeDeInput = SceneKit.Comp<Text>("MensajeDeInput", inicio.panelNombre);
        // Revealed by CreacionPersonaje.Aceptar.
        inicio.panelBotones = SceneKit.Obj("PanelBotones", inicioGo, false);
        // Slots 1-5 show the German, French, English, Italian and Spanish offers, each under its badge.
        GameObject[] escudos = Escudos(inicio.panelBotones, "ButtonAlemania", "ButtonFrancia", "ButtonInglaterra", "ButtonItalia", "ButtonEspaña");
        inicio.equipo1 = SceneKit.Comp<Text>("Nombre", escudos[0]); inicio.equipo1Division = SceneKit.Comp<Text>("Division", escudos[0]);
        inicio.equipo1Sueldo = SceneKit.Comp<Text>("Sueldo", escudos[0]); inicio.team1 = SceneKit.Comp<Image>("Escudo", escudos[0]);
        inicio.equipo2 = SceneKit.Comp<Text>("Nombre", escudos[1]); inicio.equipo2Division = SceneKit.Comp<Text>("Division", escudos[1]);
        inicio.equipo2Sueldo = SceneKit.Comp<Text>("Sueldo", escudos[1]); inicio.team2 = SceneKit.Comp<Image>("Escudo", escudos[1]);
        inicio.equipo3 = SceneKit.Comp<Text>("Nombre", escudos[2]); inicio.equipo3Division = SceneKit.Comp<Text>("Division", escudos[2]);
        inicio.equipo3Sueldo = SceneKit.Comp<Text>("Sueldo", escudos[2]); inicio.team3 = SceneKit.Comp<Image>("Escudo", escudos[2]);
        inicio.equipo4 = SceneKit.Comp<Text>("Nombre", escudos[3]); inicio.equipo4Division = SceneKit.Comp<Text>("Division", escudos[3]);
        inicio.equipo4Sueldo = SceneKit.Comp<Text>("Sueldo", escudos[3]); inicio.team4 = SceneKit.Comp<Image>("Escudo", escudos[3]);
        inicio.equipo5 = SceneKit.Comp<Text>("Nombre", escudos[4]); inicio.equipo5Division = SceneKit.Comp<Text>("Division", escudos[4]);
        inicio.equipo5Sueldo = SceneKit.Comp<Text>("Sueldo", escudos[4]); inicio.team5 = SceneKit.Comp<Image>("Escudo", escudos[4]);
        inicio.panelTextoFichajes = SceneKit.Obj("PanelTextoFichajes", inicioGo, false);
        inicio.bienvenida = SceneKit.Comp<Text>("Bienvenida", inicio.panelTextoFichajes);
        inicio.darkside = SceneKit.Comp<Image>("Darkside", inicioGo, false);
        inicio.movSpeed = 3f; inicio.scaleSpeed = 3f; inicio.speedBrillo = 2f;
        inicio.escudoEscala = AnimationCurve.Linear(0f, 1f, 1f, 1.5f);
        inicio.escudoRot = AnimationCurve.Linear(0f, 0f, 1f, 360f);
        inicio.oscurecer = AnimationCurve.Linear(0f, 0f, 1f, 0.8f);
        inicio.animOk = AnimationCurve.Linear(0f, 1200f, 1f, 300f);
        inicio.animacionBrilloBoton = AnimationCurve.Linear(0f, 0f, 1f, 0f);

        CreacionPersonaje creacion = SceneKit.Comp<CreacionPersonaje>("CreacionPersonaje", inicioGo, false);
        creacion.pieles = new string[] { "piel1", "piel2", "piel3", "piel4" };
        creacion.botas = new string[] { "basica_negra", "basica_blanca" };
        creacion.colores = ColoresPelo();
        creacion.cuerpoPrefab = cuerpo;

        GameObject tutoGo = SceneKit.Obj("TutorialInicio", inicioGo, false);
        TutorialInicio tuto = SceneKit.Add<TutorialInicio>(tutoGo);
        tuto.panel1 = SceneKit.Obj("Panel1", tutoGo);
        tuto.panel2 = SceneKit.Obj("Panel2", tutoGo, false);
        tuto.mensajeEntrenador = SceneKit.Comp<Text>("MensajeEntrenador", tuto.panel1);
        tuto.panelinicio = inicioGo;
        tuto.velAnimacion = 1f;
        tuto.tiempoRetrasoFlecha = 0.5f;
        // Shown when the coach tutorial ends; PanelPartidos hides it again when play starts.
        GameObject bloqueo = SceneKit.Obj("PanelBloqueo", canvas, false);
        tuto.panelBloqueo = bloqueo;

        // Player panel and its equipment sub-panel.
        GameObject jugadorGo = SceneKit.Obj("PanelJugador", canvas, false);
        PanelJugador jugador = SceneKit.Add<PanelJugador>(jugadorGo);
        jugador.cuerpoPrefab = cuerpo;
        jugador.plataforma = plataforma;
        jugador.factorRotacion = 3f;
        jugador.show = AnimationCurve.Linear(0f, 1500f, 1f, 0f);
        jugador.showSpeed = 3f;
        jugador.statsAnim = AnimationCurve.Linear(0f, 0f, 1f, 100f);
        jugador.animSpeed = 2f;
        jugador.shine = new ShineAnim[0];

        GameObject equipGo = SceneKit.Obj("PanelEquipamiento", jugadorGo, false);
        PanelEquipamiento equip = SceneKit.Add<PanelEquipamiento>(equipGo);
        equip.panelBotas = SceneKit.Obj("PanelBotas", equipGo);
        equip.panelPelos = SceneKit.Obj("PanelPelos", equipGo, false);
        equip.panelAccesorios = SceneKit.Obj("PanelAccesorios", equipGo, false);
        equip.panelColores = SceneKit.Obj("PanelColores", equipGo, false);
        equip.botonesBotas = Botones(equip.panelBotas, "ButtonBota", 4, false);
        equip.botonesPelos = Botones(equip.panelPelos, "ButtonPelo", 10, false);
        equip.botonesAccesorios = Botones(equip.panelAccesorios, "ButtonAccesorio", 4, false);
        equip.colores = ColoresPelo();
        equip.seleccionado = new Color(1f, 0.8f, 0f);
        equip.grisNoEquip = new Color(0.5f, 0.5f, 0.5f);

        // Training, team, pop-ups.
        GameObject entrenarGo = SceneKit.Obj("PanelEntrenar", canvas, false);
        PanelEntrenar entrenar = SceneKit.Add<PanelEntrenar>(entrenarGo);
        entrenar.panelNoMas = SceneKit.Obj("PanelNoMas", entrenarGo, false);
        entrenar.show = AnimationCurve.Linear(0f, -1080f, 1f, 0f);
        entrenar.stats = AnimationCurve.Linear(0f, 0f, 1f, 100f);
        entrenar.showSpeed = 3f;
        entrenar.animBotonPre = AnimationCurve.Linear(0f, -1080f, 2f, 0f);
        entrenar.animBotonRes = AnimationCurve.Linear(0f, -1080f, 2f, 0f);
        entrenar.shine = new ShineAnim[0];

        SceneKit.Comp<PanelEquipo>("PanelEquipo", canvas, false);

        GameObject popUpGo = SceneKit.Obj("PanelPopUp", canvas, false);
        PanelPopUp popUp = SceneKit.Add<PanelPopUp>(popUpGo);
        popUp.popUps = new GameObject[5];
        for (int i = 0; i < 5; i++)
            popUp.popUps[i] = SceneKit.Obj("PopUp" + i, popUpGo, false);

        // Shop: sections, catalogues and the buy handlers, all on the shop object.
        GameObject tiendaGo = SceneKit.Obj("PanelTienda", canvas, false);
        PanelTienda tienda = SceneKit.Add<PanelTienda>(tiendaGo);
        tienda.botonEquipamiento = BotonSeccion("BotonEquipamiento", "EQUIPAMIENTO", tiendaGo);
        tienda.botonBebidas = BotonSeccion("BotonBebidas", "BEBIDAS", tiendaGo);
        tienda.botonLujo = BotonSeccion("BotonLujo", "LUJO", tiendaGo);
        tienda.botonDinerReal = BotonSeccion("BotonDineroReal", "EXTRAS", tiendaGo);
        tienda.panelEquipamiento = SceneKit.Obj("SeccionEquipamiento", tiendaGo, false);
        tienda.panelBotonesEquipo = SceneKit.Obj("PanelBotonesEquipo", tienda.panelEquipamiento);
        tienda.panelConObjectosEquipamiento = SceneKit.Obj("PanelConObjectosEquipamiento", tienda.panelEquipamiento);
        tienda.panelBotas = SceneKit.Obj("PanelBotas", tienda.panelConObjectosEquipamiento);
        tienda.panelPelo = SceneKit.Obj("PanelPelo", tienda.panelConObjectosEquipamiento, false);
        tienda.panelAccesorios = SceneKit.Obj("PanelAccesorios", tienda.panelConObjectosEquipamiento, false);
        tienda.panelBebidas = SceneKit.Obj("SeccionBebidas", tiendaGo, false);
        tienda.panelLujo = SceneKit.Obj("SeccionLujo", tiendaGo, false);
        tienda.panelBotonesLujo = SceneKit.Obj("PanelBotonesLujo", tienda.panelLujo);
        tienda.panelConObjectosLujo = SceneKit.Obj("PanelConObjectosLujo", tienda.panelLujo);
        tienda.panelVehiculos = SceneKit.Obj("PanelVehiculos", tienda.panelConObjectosLujo);
        tienda.panelCasas = SceneKit.Obj("PanelCasas", tienda.panelConObjectosLujo, false);
        tienda.panelLujoExtremo = SceneKit.Obj("PanelLujoExtremo", tienda.panelConObjectosLujo, false);
        tienda.panelDineroReal = SceneKit.Obj("SeccionDineroReal", tiendaGo, false);
        // The slides start at the buttons' list rows (ResetPos, DeshacerMovimientoTienda) and end at the top row.
        tienda.desplazarBotonBebidas = AnimationCurve.Linear(0f, 183.125f, 1f, 550f);
        tienda.desplazarBotonLujo = AnimationCurve.Linear(0f, -183.125f, 1f, 550f);
        tienda.desplazarBotonDineroReal = AnimationCurve.Linear(0f, -550f, 1f, 550f);
        tienda.desvanecimiento = AnimationCurve.Linear(0f, 1f, 1f, 0f);
        tienda.desplazaarBotonesSecundarios = AnimationCurve.Linear(0f, -1080f, 1f, 0f);
        tienda.desplazarTienda = AnimationCurve.Linear(0f, -1920f, 1f, 0f);
        tienda.speedDesplazamientoboton = 3f; tienda.speedDesvanecimiento = 3f;
        tienda.speedMovimientoBoton = 3f; tienda.speedMovimientoTienda = 3f;
        // The entrance slide runs while the curve is below 0; the delayed buttons run to time 2.
        tienda.show = AnimationCurve.Linear(0f, -1080f, 1f, 0f);
        tienda.showSpeed = 3f;
        tienda.delaySpeed = 3f;
        tienda.animDelayBebidas = AnimationCurve.Linear(0f, -1080f, 2f, 0f);
        tienda.animDelayLujo = AnimationCurve.Linear(0f, -1080f, 2f, 0f);
        tienda.animDelayDineraoReal = AnimationCurve.Linear(0f, -1080f, 2f, 0f);
        tienda.shine = new ShineAnim[0];

        GameObject noMoney = SceneKit.Obj("PanelNoMoney", tiendaGo, false);
        Equipamiento equipamiento = SceneKit.Add<Equipamiento>(tiendaGo);
        equipamiento.panelNoMoney = noMoney;
        equipamiento.botonBota = Botones(tienda.panelBotas, "ButtonBota", 4, true);
        equipamiento.botonPelo = Botones(tienda.panelPelo, "ButtonPelo", 10, true);
        equipamiento.botonAccesorio = Botones(tienda.panelAccesorios, "ButtonAccesorio", 4, true);
        equipamiento.botas = new EquipInfo[] {
            Bota("CLASSIC", 300, 2, 0, 1, "bota1"),
            Bota("SPEED", 800, 0, 3, 0, "bota2"),
            Bota("POWER", 1500, 5, 0, 2, "bota3"),
            Bota("ELITE", 3000, 5, 5, 5, "bota4") };
        equipamiento.pelos = new EquipInfo[10];
        for (int i = 0; i < 10; i++)
            equipamiento.pelos[i] = new EquipInfo { price = 150 + 50 * i, indice = i + 1 };
        equipamiento.accesorios = new EquipInfo[] {
            Accesorio(1, 200, 1, 0, 0), Accesorio(2, 400, 0, 2, 0), Accesorio(3, 700, 0, 1, 2), Accesorio(4, 1200, 2, 0, 3) };

        Lujo lujo = SceneKit.Add<Lujo>(tiendaGo);
        lujo.panelNoMoney = noMoney;
        // Vehicles 0-4, houses 5-9, extreme 10-14. The index decides the effect: 4, 5, 9, 10, 12 and 14 set a
        // flag or the salary multiplier, every other index shortens the energy recharge (22:30 in all, under 30:00).
        lujo.botonesLujo = new GameObject[15];
        for (int i = 0; i < 15; i++)
        {
            GameObject pagina = i < 5 ? tienda.panelVehiculos : i < 10 ? tienda.panelCasas : tienda.panelLujoExtremo;
            lujo.botonesLujo[i] = SceneKit.Obj("ButtonLujo" + (i + 1), pagina);
        }
        string[] nombresLujo = { "Scooter", "Compact car", "Motorbike", "Sports car", "Fan bus", "Coach flat" };
        int[] preciosLujo = { 400, 800, 1500, 2500, 3000, 3000, 4000, 5000, 6000, 8000, 15000, 10000, 12000, 14000, 20000 };
        int[] segundosLujo = { 30, 60, 90, 120, 0, 0, 150, 180, 210, 0, 0, 240, 0, 270, 0 };
        lujo.lujos = new EquipInfo[15];
        for (int i = 0; i < 15; i++)
            lujo.lujos[i] = new EquipInfo {
                key = i, name = i < 6 ? nombresLujo[i] : "", price = preciosLujo[i],
                modTiempoMin = segundosLujo[i] / 60, modTiempoSec = segundosLujo[i] % 60 };

        // Shop tutorial: panel0..7 as its steps find them (Text, Text (1) and the arrow images are found by name).
        GameObject tutoTiendaGo = SceneKit.Obj("TutorialTienda", canvas, false);
        TutorialTienda tutoTienda = SceneKit.Add<TutorialTienda>(tutoTiendaGo);
        GameObject[] pasos = new GameObject[8];
        for (int i = 0; i < 8; i++)
        {
            pasos[i] = SceneKit.Obj("Panel" + i, tutoTiendaGo, false);
            SceneKit.Comp<Text>("Text", pasos[i]);
            SceneKit.Comp<Text>("Text (1)", pasos[i]);
        }
        tutoTienda.panel0 = pasos[0]; tutoTienda.panel1 = pasos[1]; tutoTienda.panel2 = pasos[2]; tutoTienda.panel3 = pasos[3];
        tutoTienda.panel4 = pasos[4]; tutoTienda.panel5 = pasos[5]; tutoTienda.panel6 = pasos[6]; tutoTienda.panel7 = pasos[7];
        tutoTienda.flechaSpeed = 2f;
        tutoTienda.tiempoEntreFlechas = 0.25f;
        tutoTienda.equipar = equip;

        SceneKit.Comp<PanelNoEnergia>("PanelNoEnergia", canvas, false);

        // Cross-promotion: child 0 is the promo panel; one link per picture.
        GameObject promoGo = SceneKit.Obj("CrossPromo", canvas);
        SceneKit.Obj("PanelPromo", promoGo, false);
        CrossPromoScript promo = SceneKit.Add<CrossPromoScript>(promoGo);
        promo.gamesSprites = SceneKit.Sprites("CrossPromo/", "Juego1", "Juego2");
        promo.gameLinks = new string[] { "https://example.com/games/1", "https://example.com/games/2" };

        // Loading screen before a match or a drill.
        GameObject cargaGo = SceneKit.Obj("PantallaDeCarga", canvas);
        PantallaDeCarga carga = SceneKit.Add<PantallaDeCarga>(cargaGo);
        carga.cargar = SceneKit.Obj("Cargar", cargaGo, false);
        carga.tiempoEspera = 1.5f;

        SeasonPanels.Build(canvas);
        // The season's fixtures panel hides the same blocking panel the coach tutorial shows.
        canvas.transform.Find("PanelPartidos").GetComponent<PanelPartidos>().panelBloqueo = bloqueo;
    }

    // Every kit name of Resources/Teams.txt (the colours PanelClasificacion also switches on).
    static readonly string[] kits = { "amarillo", "amarilloYazul", "amarilloYnegro", "azul", "azulYnegro", "azulYrojo",
        "blanco", "blancoYazul", "blancoYnegro", "lila", "naranja", "negro", "rojo", "rojoYblanco", "rojoYnegro", "verde",
        "verdeYblanco" };

    public static Equipaciones[] Kits()
    {
        Equipaciones[] e = new Equipaciones[kits.Length];
        for (int i = 0; i < kits.Length; i++)
            e[i] = new Equipaciones { name = kits[i], equipacion = Resources.Load<Texture>("Equipaciones/" + kits[i]),
                iconoEquipacion = Resources.Load<Sprite>("Escudos/" + kits[i]) };
        return e;
    }

    static Color[] ColoresPelo()
    {
        return new Color[] { Color.black, new Color(0.4f, 0.25f, 0.1f), new Color(0.95f, 0.85f, 0.4f),
            new Color(0.75f, 0.3f, 0.1f), Color.white, new Color(0.2f, 0.4f, 0.9f) };
    }

    // Badges under PanelBotones/<name>, each with the glow as child 0 (hidden until a pick shows it) and
    // Mascara/Brillo. The new-career offers, the transfer market and the end-of-season offers use them.
    public static GameObject[] Escudos(GameObject parent, params string[] nombres)
    {
        GameObject panel = SceneKit.Obj("PanelBotones", parent);
        GameObject[] botones = new GameObject[nombres.Length];
        for (int i = 0; i < nombres.Length; i++)
        {
            botones[i] = SceneKit.Obj(nombres[i], panel);
            SceneKit.Comp<Image>("Brillo", botones[i], false);
            SceneKit.Comp<Image>("Brillo", SceneKit.Obj("Mascara", botones[i]));
        }
        return botones;
    }

    // Item buttons "<prefix><n>" (so the tenth hair is "ButtonPelo10"); their children are found by name.
    static GameObject[] Botones(GameObject parent, string prefijo, int n, bool activos)
    {
        GameObject[] b = new GameObject[n];
        for (int i = 0; i < n; i++)
            b[i] = SceneKit.Obj(prefijo + (i + 1), parent, activos);
        return b;
    }

    static GameObject BotonSeccion(string nombre, string rotulo, GameObject parent)
    {
        GameObject b = SceneKit.Obj(nombre, parent);
        SceneKit.Add<Image>(b);
        SceneKit.Comp<Text>("Text", b).text = rotulo;
        SceneKit.Comp<Image>("Image", b);
        return b;
    }

    static EquipInfo Bota(string nombre, int precio, int pot, int pre, int res, string textura)
    {
        return new EquipInfo { name = nombre, price = precio,
            modPotencia = pot, modPrecision = pre, modResistencia = res, textura = Resources.Load<Texture>("Botas/" + textura) };
    }

    static EquipInfo Accesorio(int indice, int precio, int pot, int pre, int res)
    {
        return new EquipInfo { price = precio, indice = indice,
            modPotencia = pot, modPrecision = pre, modResistencia = res };
    }
}
