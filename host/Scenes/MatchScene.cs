// Stand-in for the match scene file (build index 3): MatchSimulation on "MatchManager" with its HUD, event log,
// end screen and tutorial; the pitch objects the scripts find by name ("PlayerNoDebug", "Porteraso",
// "Ball_intersection", "BallGuapa", "PorteriaRedPrefab", "Clothporteria", "VFX", "portero_mesh", "Camera",
// "ShootGestureListener"); and the few physics volumes, in metres: +z runs toward the goal, whose line is at
// z = 10 (mouth x -3.66..3.66, height 2.44). The inspector values are the ones that let each loop and animation
// end. Every other field left null is filled by SceneKit.Fill.
using UnityEngine;
using UnityEngine.UI;

public static class MatchScene
{
    /// <summary>
    /// The goal root, the keeper and the goal centre use this value. The ball spots below are
    /// literals measured against it (the penalty at z -1 is 11 m out), so they do not move if it
    /// changes.
    /// </summary>
    const float LineaGol = 10f;

    public static void Build()
    {
        GameObject canvas = SceneKit.Obj("Canvas");
        // Created inactive, so the row and icon templates built under it are not active in the
        // hierarchy.
        GameObject prefabs = SceneKit.Obj("Prefabs", null, false);

        // ---------------------------------------------------------------- the pitch
        SceneKit.Comp<Camera>("Camera");
        GameObject vfx = SceneKit.Obj("VFX");
        SceneKit.Add<ParticleSystem>(vfx);
        GameObject campo1 = SceneKit.Obj("Campo1a");
        GameObject campo2 = SceneKit.Obj("Campo2a", null, false);
        GameObject campo3 = SceneKit.Obj("Campo3a", null, false);
        GameObject lluvia = SceneKit.Obj("Lluvia", null, false);

        // Field edge: the ball leaving this volume ends the play.
        GameObject limites = SceneKit.Obj("LimitesCampo");
        BoxCollider limitesBox = SceneKit.Add<BoxCollider>(limites);
        limitesBox.isTrigger = true;
        // The corner spot (33.5, 9.8) and the whole goal detector (z up to 11.7) lie inside this
        // box, so the ball is in bounds at a corner and while in the detector.
        limitesBox.center = new Vector3(0f, 10f, -23.5f);
        limitesBox.size = new Vector3(70f, 22f, 73f);        // x -35..35, y -1..21, z -60..13

        // The goal: the detector just behind the line, the net's braking volumes around it (clear of every other
        // volume), the cloth and the plain net as children 0 and 1 of "PorteriaRedPrefab".
        GameObject porteria = SceneKit.Obj("Porteria");
        porteria.transform.position = new Vector3(0f, 0f, LineaGol);
        GameObject detector = SceneKit.Obj("DetectorGol", porteria);
        BoxCollider detectorBox = SceneKit.Add<BoxCollider>(detector);
        detectorBox.isTrigger = true;
        // Local z 0.2..1.7 (world 10.2..11.7), x -3.45..3.45 and y 0..2.4. That is narrower and
        // lower than the mouth (±3.66, 2.44) and starts past the line.
        detectorBox.center = new Vector3(0f, 1.2f, 0.95f);
        detectorBox.size = new Vector3(6.9f, 2.4f, 1.5f);      // z 10.2..11.7
        GameObject red = SceneKit.Obj("PorteriaRedPrefab", porteria);
        SceneKit.Obj("RedCloth", red, false);
        SceneKit.Obj("RedSimple", red, false);
        GameObject cloth = SceneKit.Obj("Clothporteria", red);
        SceneKit.Add<Cloth>(cloth);
        GameObject[] fantasmas = { SceneKit.Obj("GhostIzq", red), SceneKit.Obj("GhostDer", red) };
        // A 0.2 m width at local x ±3.9 puts each ghost at |x| 3.8..4.0, just outside the mouth.
        // Its 2.4 m depth covers local z 0..2.4.
        fantasmas[0].transform.localPosition = new Vector3(-3.9f, 1.2f, 1.2f);
        fantasmas[1].transform.localPosition = new Vector3(3.9f, 1.2f, 1.2f);
        foreach (GameObject f in fantasmas)
            SceneKit.Add<BoxCollider>(f).size = new Vector3(0.2f, 2.4f, 2.4f);
        // Back net at local z 1.8..2.4, starting 0.1 m beyond the detector's far end at 1.7.
        Red(red, "RedFondo", RedFrenador.NET_POS.BACK, new Vector3(0f, 1.3f, 2.1f), new Vector3(8.4f, 2.6f, 0.6f), fantasmas);
        // Side nets at |x| 3.7..4.2 and the top net at y 2.5..2.9, all outside the detector's |x|
        // 3.45 and y 2.4.
        Red(red, "RedIzquierda", RedFrenador.NET_POS.LEFT, new Vector3(-3.95f, 1.3f, 1.2f), new Vector3(0.5f, 2.6f, 2.4f), fantasmas);
        Red(red, "RedDerecha", RedFrenador.NET_POS.RIGHT, new Vector3(3.95f, 1.3f, 1.2f), new Vector3(0.5f, 2.6f, 2.4f), fantasmas);
        Red(red, "RedArriba", RedFrenador.NET_POS.TOP, new Vector3(0f, 2.7f, 1.2f), new Vector3(7.4f, 0.4f, 2.4f), fantasmas);

        // The keeper on the line: a 1 x 1.9 m body.
        GameObject keeper = SceneKit.Obj("Porteraso");
        // 0.4 m in front of the line. The box spans z 9.4..9.8, x -0.5..0.5 and y 0..1.9.
        keeper.transform.position = new Vector3(0f, 0f, LineaGol - 0.4f);
        BoxCollider keeperBox = SceneKit.Add<BoxCollider>(keeper);
        keeperBox.center = new Vector3(0f, 0.95f, 0f);
        keeperBox.size = new Vector3(1f, 1.9f, 0.4f);
        SceneKit.Add<GoalKeeperLevel>(keeper);
        SceneKit.Add<GoalKeeper>(keeper);
        SceneKit.Add<GoalKeeperHorizontalFly>(keeper);
        SceneKit.Add<Portero>(keeper);
        SceneKit.Obj("portero_mesh", keeper);

        GameObject diana = SceneKit.Obj("Ball_intersection");
        BallTarget ballTarget = SceneKit.Add<BallTarget>(diana);
        ballTarget.marca = SceneKit.Obj("Marca", diana, false);

        // The ball.
        GameObject ball = SceneKit.Obj("BallGuapa");
        ball.tag = "Ball";
        SceneKit.Add<SphereCollider>(ball).radius = 0.11f;
        // Kinematic, so gravity and forces leave the ball alone and only scripts move it.
        SceneKit.Add<Rigidbody>(ball).isKinematic = true;
        Pelota pelota = SceneKit.Add<Pelota>(ball);
        // Every spot has y 0.11, the sphere radius, so the ball rests on y = 0. Index 0 stays at
        // zero, and the ball starts on index 3, at (0, -8).
        pelota.posiciones = new[]
        {
            Vector3.zero,
            new Vector3(-9f, 0.11f, -10f), new Vector3(-4f, 0.11f, -12f), new Vector3(0f, 0.11f, -8f),
            new Vector3(0f, 0.11f, -7f), new Vector3(5f, 0.11f, -11f), new Vector3(9f, 0.11f, -9f),
        };
        // The corner is 0.2 m before the goal line, near the x = 35 edge. The free kick is 21 m
        // out and the penalty 11 m out.
        pelota.posicionCorner = new Vector3(33.5f, 0.11f, 9.8f);
        pelota.posicionFalta = new Vector3(-3f, 0.11f, -11f);
        pelota.posicionPenalty = new Vector3(0f, 0.11f, -1f);
        pelota.centroPorteria = new Vector3(0f, 0f, LineaGol);
        pelota.detectorGol = detectorBox;
        pelota.limitesCampo = limitesBox;
        ball.transform.position = pelota.posiciones[3];

        // The player and the celebration view (a root of its own: the end celebration moves both).
        GameObject player = SceneKit.Obj("PlayerNoDebug");
        // 0.7 m behind the starting ball at z -8.
        player.transform.position = new Vector3(0f, 0f, -8.7f);
        JugadorMover mover = SceneKit.Add<JugadorMover>(player);
        GameObject cuerpo = SceneKit.Obj("futbolista_rigged_new", player);
        SceneKit.Obj("futbolista", cuerpo);
        GameObject hueso = SceneKit.Obj("HuesoPelo", cuerpo);
        mover.jugadorAnim = SceneKit.Comp<Animator>("Animator", cuerpo);
        GameObject celebracion = SceneKit.Obj("CamaraCelebracion", null, false);
        SceneKit.Add<Camera>(celebracion);
        SceneKit.Add<LoockAtScript>(celebracion).objetivo = player.transform;
        mover.celebracion = celebracion;

        // Teammates, defenders (each with its chase volume and its legs), the wall.
        GameObject[] companeros = new GameObject[3];
        for (int i = 0; i < companeros.Length; i++)
        {
            companeros[i] = SceneKit.Obj("Companero" + (i + 1));
            SceneKit.Obj("futbolista", SceneKit.Obj("futbolista_rigged_new", companeros[i]));
        }
        GameObject[] defensas = new GameObject[4];
        for (int i = 0; i < defensas.Length; i++)
        {
            defensas[i] = SceneKit.Obj("Defensa" + (i + 1));
            // Defenders stand at x -6, -2, 2 and 6 (z 2). Their 5 m chase volumes are 4 m apart,
            // so neighbours overlap by 1 m (e.g. -8.5..-3.5 and -4.5..0.5).
            defensas[i].transform.position = new Vector3(-6f + 4f * i, 0f, 2f);
            BoxCollider zona = SceneKit.Add<BoxCollider>(defensas[i]);
            zona.isTrigger = true;
            zona.center = new Vector3(0f, 1f, 0f);
            zona.size = new Vector3(5f, 2f, 5f);
            Defensa defensa = SceneKit.Add<Defensa>(defensas[i]);
            defensa.pelota = ball;
            defensa.speed = 1f;
            defensa.shadow1 = SceneKit.Obj("Sombra1", defensas[i]).transform;
            defensa.shadow2 = SceneKit.Obj("Sombra2", defensas[i]).transform;
            GameObject rig = SceneKit.Obj("futbolista_rigged_new", defensas[i]);
            SceneKit.Obj("futbolista", rig);
            SceneKit.Add<Animator>(rig);
            GameObject piernas = SceneKit.Obj("Piernas", defensas[i]);
            BoxCollider piernasBox = SceneKit.Add<BoxCollider>(piernas);
            // A 0.7 x 0.6 m box from the ground up, below the top of the 2 m chase volume.
            piernasBox.center = new Vector3(0f, 0.3f, 0f);
            piernasBox.size = new Vector3(0.7f, 0.6f, 0.4f);
            SceneKit.Add<PiernasDefensas>(piernas);
        }
        GameObject barreraGo = SceneKit.Obj("Barrera", null, false);
        BoxCollider barreraBox = SceneKit.Add<BoxCollider>(barreraGo);
        barreraBox.center = new Vector3(0f, 0.9f, 0f);
        barreraBox.size = new Vector3(2.4f, 1.8f, 0.5f);
        LogicaBarrera barrera = SceneKit.Add<LogicaBarrera>(barreraGo);
        GameObject[] barreraMesh = new GameObject[4];
        // Sized from barreraMesh, so index i of both arrays is the same wall player.
        barrera.jugadoresAnimator = new Animator[barreraMesh.Length];
        for (int i = 0; i < barreraMesh.Length; i++)
        {
            barreraMesh[i] = SceneKit.Obj("JugadorBarrera" + (i + 1), barreraGo);
            // Wall players sit at x -0.9, -0.3, 0.3 and 0.9, 0.6 m apart, inside the wall box's
            // -1.2..1.2.
            barreraMesh[i].transform.localPosition = new Vector3(-0.9f + 0.6f * i, 0f, 0f);
            barrera.jugadoresAnimator[i] = SceneKit.Add<Animator>(barreraMesh[i]);
        }
        pelota.barrera = barrera;

        GameObject jugadoresGo = SceneKit.Obj("Jugadores");
        ColocarJugadoresCampo jugadores = SceneKit.Add<ColocarJugadoresCampo>(jugadoresGo);
        jugadores.companeros = companeros;
        jugadores.defensas = defensas;
        jugadores.barreraMesh = barreraMesh;
        jugadores.barrera = barrera;
        // Each teammate array has one entry per teammate (3), and each defender array one per
        // defender (4).
        jugadores.offsetsCompaneros = new[] { new Vector3(-6f, 0f, 7f), new Vector3(6f, 0f, 8f), new Vector3(-2f, 0f, -6f) };
        jugadores.posicionesCorner = new[] { new Vector3(-2f, 0f, 5f), new Vector3(1.5f, 0f, 6.5f), new Vector3(4f, 0f, 4f) };
        jugadores.posicionesFalta = new[] { new Vector3(-12f, 0f, -2f), new Vector3(12f, 0f, -3f), new Vector3(0f, 0f, -18f) };
        jugadores.posicionesPenalty = new[] { new Vector3(-14f, 0f, -4f), new Vector3(14f, 0f, -4f), new Vector3(0f, 0f, -12f) };
        jugadores.defensasFalta = new[] { new Vector3(-11f, 0f, 0f), new Vector3(11f, 0f, -1f), new Vector3(6f, 0f, 3f), new Vector3(-7f, 0f, 4f) };
        jugadores.defensasPenalty = new[] { new Vector3(-12f, 0f, -3f), new Vector3(12f, 0f, -3f), new Vector3(-6f, 0f, -5f), new Vector3(6f, 0f, -5f) };

        GameObject sfxGo = SceneKit.Obj("SFXManager");
        SceneKit.Add<SFXManager>(sfxGo);
        GameObject gestos = SceneKit.Obj("ShootGestureListener");
        SceneKit.Add<ShootGestureListener>(gestos);

        // ---------------------------------------------------------------- the HUD
        // The event log first, so its Start (which zeroes its row counters) runs before MatchSimulation.Start logs
        // the bench or captain row.
        GameObject panelPartido = SceneKit.Obj("PanelPartido", canvas);
        AccionesPartido acciones = SceneKit.Add<AccionesPartido>(SceneKit.Obj("AccionesPartido", panelPartido));
        acciones.actionsTextT1 = Prefab<Text>("FilaTexto1", prefabs);
        acciones.actionsTextT2 = Prefab<Text>("FilaTexto2", prefabs);
        acciones.actionsImageT1 = Prefab<Image>("FilaIcono1", prefabs);
        acciones.actionsImageT2 = Prefab<Image>("FilaIcono2", prefabs);
        acciones.ActionPrefabs = new[]
        {
            Prefab<Image>("IconoCambio", prefabs), Prefab<Image>("IconoTarjeta", prefabs), Prefab<Image>("IconoGol", prefabs),
            Prefab<Image>("IconoBanquillo", prefabs), Prefab<Image>("IconoCapitan", prefabs),
        };
        // Passes 1 and 2 fill the team 1 and team 2 fields. Any pass other than 1 lands in the
        // else branch and overwrites team 2.
        for (int t = 1; t <= 2; t++)
        {
            GameObject columna = SceneKit.Obj("AccionesEquipo" + t, acciones.gameObject);
            ScrollRect scroll = SceneKit.Add<ScrollRect>(columna);
            scroll.verticalScrollbar = SceneKit.Comp<Scrollbar>("Scrollbar", columna);
            GameObject parent = SceneKit.Obj("Filas", columna);
            RectTransform content = (RectTransform)SceneKit.Obj("Content", columna).transform;
            GameObject flecha = SceneKit.Obj("Flecha", columna, false);
            if (t == 1) { acciones.scroll1 = scroll; acciones.parentT1 = parent.transform; acciones.content1 = content; acciones.flecha1 = flecha; }
            else { acciones.scroll2 = scroll; acciones.parentT2 = parent.transform; acciones.content2 = content; acciones.flecha2 = flecha; }
        }

        GameObject manager = SceneKit.Obj("MatchManager");
        MatchSimulation sim = SceneKit.Add<MatchSimulation>(manager);
        sim.matchActions = acciones;
        sim.jugadores = jugadores;
        sim.panelPartido = panelPartido;
        sim.campo1a = campo1; sim.campo2a = campo2; sim.campo3a = campo3;
        sim.lluvia = lluvia;
        sim.posCuerpo = player.transform;
        sim.cuerpo = cuerpo;
        // Set reaches these fields by reflection, public or not. Renaming either one makes
        // GetField return null, and Build then throws a NullReferenceException.
        Set(sim, "jugadorBueno", player);
        Set(sim, "huesoPelo", hueso.transform);
        sim.team1Name = Texto("Team1Name", panelPartido);
        sim.team2Name = Texto("Team2Name", panelPartido);
        sim.time = Texto("Tiempo", panelPartido, "0'");
        sim.resultado = Texto("Resultado", panelPartido, "0     0");
        sim.marcadorInGameLocal = Texto("MarcadorLocal", panelPartido, "0");
        sim.marcadorInGameVisit = Texto("MarcadorVisitante", panelPartido, "0");
        sim.localSpriteMarcador = SceneKit.Comp<Image>("EquipacionLocal", panelPartido);
        sim.visitorSpriteMarcador = SceneKit.Comp<Image>("EquipacionVisitante", panelPartido);
        sim.banderaLocal = SceneKit.Comp<Image>("BanderaLocal", panelPartido);
        sim.banderaVisit = SceneKit.Comp<Image>("BanderaVisitante", panelPartido);
        // Read by CogerBanderaPais in this order: España, Francia, Inglaterra, Italia, Alemania.
        sim.iconosBanderas = SceneKit.Sprites("Banderas/", "España", "Francia", "Inglaterra", "Italia", "Alemania");
        GameObject velocidad = SceneKit.Obj("BotonVelocidad", panelPartido);
        sim.speedShow = Texto("Text", velocidad, "X1");
        sim.barraResistencia = (RectTransform)SceneKit.Obj("BarraResistencia", panelPartido).transform;
        GameObject posesion = SceneKit.Obj("Posesion", panelPartido);
        sim.flechasPosesion = SceneKit.Obj("FlechasPosesion", posesion, false);
        AnimFlechasPosesion animFlechas = SceneKit.Add<AnimFlechasPosesion>(sim.flechasPosesion);
        animFlechas.speedFlechas = -20f;
        animFlechas.flechasImg = new Image[4];
        for (int i = 0; i < 4; i++)
            animFlechas.flechasImg[i] = SceneKit.Comp<Image>("Flecha" + (i + 1), sim.flechasPosesion);
        sim.equipoPosesion = Texto("EquipoPosesion", posesion);
        sim.textPosesion = Texto("TextPosesion", posesion, "POSESION");

        sim.button = SceneKit.Obj("BotonEmpezar", canvas);
        sim.panelFlechasStart = SceneKit.Obj("PanelFlechasStart", canvas);
        sim.flecha1 = SceneKit.Comp<Image>("Flecha1", sim.panelFlechasStart);
        sim.flecha2 = SceneKit.Comp<Image>("Flecha2", sim.panelFlechasStart);
        // These map 0..1 to 0..60, 1..0 and 1..1.2. At 0.5 they give 30, 0.5 and 1.1.
        sim.animMov = AnimationCurve.Linear(0f, 0f, 1f, 60f);
        sim.animColor = AnimationCurve.Linear(0f, 1f, 1f, 0f);
        sim.animScale = AnimationCurve.Linear(0f, 1f, 1f, 1.2f);
        sim.speedMov = 1f;
        sim.diferenciaFlechas = 0.5f;

        sim.mensaje = Texto("Mensaje", canvas, "", false);
        SceneKit.Add<ShakeUI>(sim.mensaje.gameObject);
        // Runs from 3 at 0 down to 1 at 1, e.g. 2 at 0.5.
        sim.animacionTexto = AnimationCurve.Linear(0f, 3f, 1f, 1f);
        sim.animacionTextoRot = AnimationCurve.Linear(0f, 0f, 1f, 1f);
        sim.passCelebrationButton = SceneKit.Obj("PassCelebrationButton", canvas, false);
        sim.fadeBlack = SceneKit.Comp<Image>("FadeBlack", canvas, false);
        sim.movJugadorYCelebracion = AnimationCurve.Linear(0f, 0f, 4f, 0f);
        sim.celebracionFinalSpeedX = 0.02f;
        sim.celebracionFinalSpeedZ = 0.01f;

        GameObject uiShotGo = SceneKit.Obj("UIShot", canvas);
        UIShotIndicator uiShot = SceneKit.Add<UIShotIndicator>(uiShotGo);
        uiShot.panel = SceneKit.Obj("PanelTiro", uiShotGo, false);
        uiShot.barraFuerza = SceneKit.Comp<Image>("BarraFuerza", uiShot.panel);
        sim.uiShot = uiShot;

        // ---------------------------------------------------------------- the end screen
        GameObject fin = SceneKit.Obj("PanelFin", canvas, false);
        SceneKit.Add<CanvasRenderer>(fin);
        sim.panelFin = fin;
        sim.nombreTeam1 = Texto("NombreTeam1", fin);
        sim.nombreTeam2 = Texto("NombreTeam2", fin);
        sim.team1Icon = SceneKit.Comp<Image>("Team1Icon", fin);
        sim.team2Icon = SceneKit.Comp<Image>("Team2Icon", fin);
        sim.mensajeFin = Texto("MensajeFin", fin);
        sim.resultadoFinLocal = Texto("ResultadoFinLocal", fin);
        sim.resultadoFinVisit = Texto("ResultadoFinVisitante", fin);
        sim.globoPases = SceneKit.Obj("GloboPases", fin);
        sim.globoGoles = SceneKit.Obj("GloboGoles", fin);
        sim.globoAsistencias = SceneKit.Obj("GloboAsistencias", fin);
        sim.globoParticipaciones = SceneKit.Obj("GloboParticipaciones", fin);
        sim.intPasesBuenos = Texto("Pases", sim.globoPases);
        sim.intGoles = Texto("Goles", sim.globoGoles);
        sim.intAsistencias = Texto("Asistencias", sim.globoAsistencias);
        sim.intTotalParticipaciones = Texto("Participaciones", sim.globoParticipaciones);
        sim.sueldo = Texto("Sueldo", fin);
        SceneKit.Comp<Image>("Image", sim.sueldo.gameObject);
        sim.PanelValEntrenador = SceneKit.Obj("PanelValEntrenador", fin);
        sim.valEntrenador = Texto("ValEntrenador", sim.PanelValEntrenador);
        sim.valEntrenaInt = Texto("ValEntrenaInt", sim.PanelValEntrenador);
        sim.afinidadGanadaEntrenador = Texto("AfinidadEntrenador", sim.PanelValEntrenador);
        sim.PanelValAficion = SceneKit.Obj("PanelValAficion", fin);
        sim.valAficionados = Texto("ValAficionados", sim.PanelValAficion);
        sim.valAficionInt = Texto("ValAficionInt", sim.PanelValAficion);
        sim.afinidadGanadaAficion = Texto("AfinidadAficion", sim.PanelValAficion);
        sim.botonParaFin = SceneKit.Obj("BotonParaFin", fin, false);
        sim.BotonX2 = SceneKit.Obj("BotonX2", fin, false);
        SceneKit.Obj("brillogira", sim.BotonX2);
        SceneKit.Obj("billetes", sim.BotonX2);
        sim.animacionX2Speed = 0.02f;
        sim.rotBrillo = 0.5f;
        sim.movBilletes = 1f;
        sim.animGlobos = AnimationCurve.Linear(0f, 0f, 1f, 1f);
        sim.animCuadrosVal = AnimationCurve.Linear(0f, 0f, 1f, 1f);
        sim.speedAnimGlobos = 2f;
        sim.tiempoEsperaAnimaciones = 0.5f;
        // One icon per play of each kind; the plays are at most the stamina points (Resistencia/10).
        GameObject plano = SceneKit.Obj("PlanoJugadas", fin);
        // Fifteen icons per kind cover every play as long as Resistencia/10 is at most 15.
        sim.failImg = Iconos("Fallo", plano, 15);
        sim.assistImg = Iconos("Asistencia", plano, 15);
        sim.passImg = Iconos("Pase", plano, 15);
        sim.golImg = Iconos("Gol", plano, 15);

        // ---------------------------------------------------------------- the first-match tutorial
        GameObject tutoGo = SceneKit.Obj("Tutorial", canvas, false);
        Tutorial tuto = SceneKit.Add<Tutorial>(tutoGo);
        tuto.paso1 = SceneKit.Obj("Paso1", tutoGo);
        tuto.paso2 = SceneKit.Obj("Paso2", tutoGo, false);
        tuto.paso3 = SceneKit.Obj("Paso3", tutoGo, false);
        tuto.paso4 = SceneKit.Obj("Paso4", tutoGo, false);
        tuto.dedo1 = SceneKit.Obj("Dedo1", tutoGo, false);
        tuto.dedo2 = SceneKit.Obj("Dedo2", tutoGo, false);
        tuto.flechaL1 = SceneKit.Comp<Image>("FlechaL1", tuto.paso2);
        tuto.flechaL2 = SceneKit.Comp<Image>("FlechaL2", tuto.paso2);
        tuto.flechaR1 = SceneKit.Comp<Image>("FlechaR1", tuto.paso2);
        tuto.flechaR2 = SceneKit.Comp<Image>("FlechaR2", tuto.paso2);
        // Maps -1..1 to -400..400, so 0 gives 0 and 0.5 gives 200.
        tuto.dedoPan = AnimationCurve.Linear(-1f, -400f, 1f, 400f);
        tuto.dedoShootX = AnimationCurve.Linear(0f, 0f, 1f, 150f);
        tuto.dedoShootY = AnimationCurve.Linear(0f, 0f, 1f, 600f);
        tuto.animFlechaMovL = AnimationCurve.Linear(0f, 0f, 1f, -200f);
        tuto.animFlechaMovR = AnimationCurve.Linear(0f, 0f, 1f, 200f);
        tuto.animFlechaColor = AnimationCurve.Linear(0f, 1f, 1f, 0f);
        tuto.animFlechaScale = AnimationCurve.Linear(0f, 1f, 1f, 1f);
        tuto.speedMovFelcha = 0.5f;
        tuto.tiempoEntreFlechas = 0.5f;
        tuto.panSpeed = 2f;
        tuto.dedoSpeed = 1f;
        sim.tuto = tuto;

        // Inspector values of the minute loop: 0.3 s a minute (X1), the event table and the offer roll.
        sim.matchSpeed = 0.3f;
        sim.cantidadDeEventos = 40;
        sim.opcionesDeJugar = 3;
    }

    /// <summary>
    /// Builds one braking trigger. All four nets get the same fantasmas array instance, so changing
    /// an element changes it for every net.
    /// </summary>
    static void Red(GameObject red, string name, RedFrenador.NET_POS lado, Vector3 centro, Vector3 tam, GameObject[] fantasmas)
    {
        GameObject go = SceneKit.Obj(name, red);
        BoxCollider box = SceneKit.Add<BoxCollider>(go);
        box.isTrigger = true;
        box.center = centro;
        box.size = tam;
        RedFrenador frenador = SceneKit.Add<RedFrenador>(go);
        frenador.netPosition = lado;
        frenador.ghostColliders = fantasmas;
    }

    static Text Texto(string name, GameObject parent, string text = "", bool active = true)
    {
        Text t = SceneKit.Comp<Text>(name, parent, active);
        t.text = text;
        return t;
    }

    /// <summary>
    /// Returns the GameObject, not the T. T is added so the template carries that component.
    /// </summary>
    static GameObject Prefab<T>(string name, GameObject prefabs) where T : Component
    {
        GameObject go = SceneKit.Obj(name, prefabs);
        SceneKit.Add<T>(go);
        return go;
    }

    /// <summary>
    /// Names run from 1 to n (e.g. Fallo1..Fallo15), and all are created inactive.
    /// </summary>
    static Image[] Iconos(string name, GameObject parent, int n)
    {
        Image[] imgs = new Image[n];
        for (int i = 0; i < n; i++)
            imgs[i] = SceneKit.Comp<Image>(name + (i + 1), parent, false);
        return imgs;
    }

    /// <summary>
    /// Finds only an instance field declared on the target's runtime type or inherited as
    /// non-private; a private field of a base class is not found. A missing name gives null from
    /// GetField and a NullReferenceException here.
    /// </summary>
    static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).SetValue(target, value);
    }
}
