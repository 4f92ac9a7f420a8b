// The match scene (build index 3): kick-off and the minute loop, the player's plays from the swipe to their
// outcome, the speed button, the final whistle with ratings and salary, the x2 reward and the way back; then the
// rules they rest on.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MatchTests
{
    static GameManager GM { get { return GameManager.Instance; } }
    static PersistentData GPD { get { return GameManager.Instance.GamePersistentData; } }
    static MatchSimulation Sim { get { return World.Find<MatchSimulation>(); } }
    static Pelota Ball { get { return World.Find<Pelota>(); } }

    // Swipes (screen 1080x1920, from the lower middle): up and a little right, toward the right side of the goal
    // under the bar; up and far right, wide of the post; down and left, back to the teammate behind.
    const string Tiro = "swipe 540 300 780 1100";
    const string TiroFuera = "swipe 540 300 1040 900";
    const string PaseAtras = "swipe 540 1000 440 700";

    static object Field(object o, string name)
    {
        return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
    }

    /// <summary>A saved career in the match scene, after `setup` (run in the menu, before the switch).</summary>
    static void Enter(Action setup = null, bool tutorialDone = true, int seed = 1)
    {
        Career.Create(seed);
        GPD.Tutorial = tutorialDone;
        // Aim without error unless a test says otherwise.
        GPD.Precision = 101;
        setup?.Invoke();
        World.Run("scene 3", "frames 3");
    }

    static void KickOff()
    {
        World.Run("click MatchSimulation.EmpezarPartido");
    }

    static bool Offered()
    {
        return Sim.jugadaActiva && Ball.estado == Pelota.Estado.Colocada;
    }

    /// <summary>Runs frames until a play waits for the swipe (false if the match ends first).</summary>
    static bool WaitForPlay(int maxFrames = 20000)
    {
        for (int i = 0; i < maxFrames; i++)
        {
            if (Offered())
            {
                World.Run("frames 1");
                return true;
            }
            if (!Sim.jugando) return false;
            World.Run("frames 1");
        }
        return false;
    }

    /// <summary>Answers every play with `swipe` until the end screen is up.</summary>
    static void PlayToEnd(string swipe = TiroFuera)
    {
        for (int i = 0; i < 40000 && !Sim.panelFin.activeSelf; i++)
        {
            if (Offered()) World.Run(swipe);
            else World.Run("frames 1");
        }
        Assert.True(Sim.panelFin.activeSelf);
    }

    /// <summary>Runs frames until the play in progress is resolved (a play recorded, or a goal scored).</summary>
    static void Resolve()
    {
        int n = Sim.jugadas.Count;
        for (int i = 0; i < 300 && Sim.jugadas.Count == n && !Sim.goal; i++) World.Run("frames 1");
    }

    static string Shown()
    {
        return World.Run("show");
    }

    static int Minute()
    {
        return int.Parse(Sim.time.text.TrimEnd('\''));
    }

    // ---------------------------------------------------------------- jobs

    [Fact]
    public void Kick_off_from_the_pre_match_screen_runs_the_minutes_and_shows_possession_and_the_event_log()
    {
        Career.Create();
        GPD.Tutorial = true;
        GPD.Stamina = 5;
        GPD.PlusEventos = false;
        GPD.JornadasSinEventos = 0;
        // The first press lists the round, the second spends one energy and opens the pre-match screen.
        World.Run("click PanelPartidos.Show", "seconds 1", "click PanelPartidos.Show", "frames 5", "click PanelPrePartido.Continue");
        for (int i = 0; i < 300 && EngineHost.ActiveSceneIndex != 3; i++) World.Run("frames 1");
        Assert.Equal(3, EngineHost.ActiveSceneIndex);
        World.Run("frames 3");
        int partidos = GPD.TotalPartidos;
        string local = GM.ligaJugador[GM.localTemp - 1].Name, visitante = GM.ligaJugador[GM.visitanteTemp - 1].Name;
        Assert.Equal(local.ToUpper(), Sim.team1Name.text);
        Assert.Equal(visitante.ToUpper(), Sim.team2Name.text);

        KickOff();
        Assert.Equal(partidos + 1, GPD.TotalPartidos);
        Assert.False(Sim.button.activeSelf);
        Assert.True(Sim.flechasPosesion.activeSelf);
        Assert.Equal(visitante, Sim.equipoPosesion.text);
        Assert.Contains("BEGIN_MATCH", World.Find<SFXManager>().sonidos);

        // Minutes pass at 0.3 s each; possession names one of the two sides; events fill the log.
        AccionesPartido log = Sim.matchActions;
        World.Run("seconds 1");
        Assert.Equal(Minute() + "'", Sim.time.text);
        Assert.True(Minute() >= 1);
        Assert.Contains(Sim.equipoPosesion.text, new[] { local, visitante });
        float alto = log.content1.sizeDelta.y + log.content2.sizeDelta.y;
        for (int i = 0; i < 20000 && Filas(log).Length < 2; i++)
        {
            if (Offered()) World.Run(TiroFuera);
            else World.Run("frames 1");
        }
        string[] filas = Filas(log);
        Assert.Equal(2, filas.Length);
        Assert.All(filas, f => Assert.Matches("^\\d+' (GOL|TARJETA AMARILLA|TARJETA ROJA|SUSTITUIDO|ENTRAS AL CAMPO)$", f));
        // Each row grows its column by 110.
        Assert.Equal(alto + 220f, log.content1.sizeDelta.y + log.content2.sizeDelta.y);
        Assert.Contains(filas[0], Shown());
    }

    static string[] Filas(AccionesPartido log)
    {
        return log.content1.GetComponentsInChildren<Text>().Concat(log.content2.GetComponentsInChildren<Text>()).Select(t => t.text).ToArray();
    }

    [Fact]
    public void A_swipe_toward_goal_runs_past_the_marker_shoots_and_scores()
    {
        Enter();
        KickOff();
        Assert.True(WaitForPlay());
        int goles = GPD.TotalGoals;
        Vector3 inicio = Ball.transform.position;
        Assert.True(Sim.uiShot.panel.activeSelf);

        World.Run(Tiro);
        Assert.Equal(JugadorMover.TipoMovimiento.JUGADA_DER, Sim.jugadorMover.GetTipoTiro());
        World.Run("seconds 2.5");
        Assert.True(Sim.goal);
        Assert.Equal(1, Sim.jugadorLocal ? Sim.team1Gol : Sim.team2Gol);
        Assert.Equal("1", Sim.jugadorLocal ? Sim.marcadorInGameLocal.text : Sim.marcadorInGameVisit.text);
        Assert.True(Sim.mensaje.gameObject.activeSelf);
        Assert.Equal("¡GOL!", Sim.mensaje.text);
        Assert.True(Sim.jugadorMover.celebracion.activeSelf);
        Assert.Contains(World.Find<SFXManager>().sonidos, s => s.StartsWith("GOAL_"));
        // The net held the ball.
        Assert.InRange(Ball.transform.position.z, 10f, 12.4f);

        // After the 10 s sequence the goal is credited and the minutes run again.
        World.Run("seconds 10");
        Assert.Equal(goles + 1, GPD.TotalGoals);
        Assert.False(Sim.jugadorMover.celebracion.activeSelf);
        Assert.True(Sim.panelPartido.activeSelf);
        Jugadas jugada = Sim.jugadas.Single();
        Assert.True(jugada.gol);
        Assert.Equal(inicio, jugada.posJugada);
        AccionesPartido log = Sim.matchActions;
        RectTransform content = Sim.jugadorLocal ? log.content1 : log.content2;
        Assert.Contains(content.GetComponentsInChildren<Text>(), t => t.text.EndsWith("' GOL"));
        int minuto = Minute();
        World.Run("seconds 1");
        Assert.True(Minute() > minuto);
    }

    [Fact]
    public void A_wide_swipe_misses_and_the_match_goes_on()
    {
        Enter();
        KickOff();
        Assert.True(WaitForPlay());
        int goles = GPD.TotalGoals;
        World.Run(TiroFuera);
        Resolve();
        Assert.False(Sim.goal);
        Assert.Equal(goles, GPD.TotalGoals);
        Jugadas jugada = Sim.jugadas.Single();
        Assert.False(jugada.gol || jugada.pase || jugada.asistencia);
        Assert.True(Sim.panelPartido.activeSelf);
        Assert.False(Sim.jugadaActiva);
        Assert.False(Sim.uiShot.panel.activeSelf);
        int minuto = Minute();
        World.Run("seconds 1");
        Assert.True(Minute() > minuto);
    }

    [Fact]
    public void A_pass_back_to_a_teammate_is_counted()
    {
        Enter();
        KickOff();
        Assert.True(WaitForPlay());
        int pases = GPD.TotalPases;
        World.Run(PaseAtras);
        Assert.Equal(JugadorMover.TipoMovimiento.PASE, Sim.jugadorMover.GetTipoTiro());
        Resolve();
        Assert.Equal(pases + 1, GPD.TotalPases);
        Assert.True(Sim.jugadas.Single().pase);
        Assert.True(Sim.panelPartido.activeSelf);
    }

    [Fact]
    public void With_no_stamina_left_the_next_play_substitutes_the_player()
    {
        // Resistencia 10 gives one play.
        Enter(() => GPD.Resistencia = 10);
        KickOff();
        Assert.True(WaitForPlay());
        World.Run(TiroFuera);
        Resolve();
        Assert.Equal(0f, Sim.barraResistencia.localScale.x);
        RectTransform content = Sim.jugadorLocal ? Sim.matchActions.content1 : Sim.matchActions.content2;
        Func<bool> sustituido = () => content.GetComponentsInChildren<Text>().Any(t => t.text.EndsWith("' SUSTITUIDO"));
        for (int i = 0; i < 20000 && !sustituido() && Sim.jugando; i++) World.Run("frames 1");
        Assert.True(sustituido());
        // The rest is simulated: the match reaches the whistle with no further play.
        for (int i = 0; i < 20000 && Sim.jugando; i++)
        {
            Assert.False(Offered());
            World.Run("frames 1");
        }
        Assert.Single(Sim.jugadas);
    }

    [Fact]
    public void The_first_match_play_is_the_tutorial_and_kicks_wait_for_its_steps()
    {
        Enter(tutorialDone: false);
        KickOff();
        Assert.True(WaitForPlay());
        Tutorial tuto = Sim.tuto;
        Assert.True(tuto.gameObject.activeSelf);
        Assert.True(tuto.paso1.activeSelf);
        Assert.Equal(Sim.GetDisparo().posiciones[4], Ball.transform.position);

        // Before step 3 a swipe does nothing.
        World.Run(Tiro, "frames 5");
        Assert.Equal(Pelota.Estado.Colocada, Ball.estado);
        World.Run("click Tutorial.BotonPaso1");
        Assert.True(tuto.paso2.activeSelf && tuto.dedo1.activeSelf);
        World.Run("seconds 1", "click Tutorial.BotonPaso2");
        Assert.True(tuto.paso3.activeSelf && tuto.dedo2.activeSelf);
        World.Run("seconds 1", "click Tutorial.BotonPaso3");
        Assert.True(tuto.paso4.activeSelf);
        World.Run("click Tutorial.BotonPaso4", "frames 2");
        Assert.True(GPD.Tutorial);
        Assert.False(tuto.gameObject.activeSelf);

        World.Run(Tiro, "seconds 2.5");
        Assert.True(Sim.goal);
    }

    [Fact]
    public void The_speed_button_cycles_x1_x2_x3_and_is_remembered()
    {
        Enter(() => GM.MatchSpeed = 1);
        Assert.Equal("X1", Sim.speedShow.text);
        World.Run("click MatchSimulation.Velocidad");
        Assert.Equal("X2", Sim.speedShow.text);
        Assert.Equal(0.2f, Sim.matchSpeed);
        Assert.Equal(2f, Sim.animationSpeed);
        Assert.Equal(2, GM.MatchSpeed);
        World.Run("click MatchSimulation.Velocidad");
        Assert.Equal("X3", Sim.speedShow.text);
        Assert.Equal(3, GM.MatchSpeed);
        World.Run("click MatchSimulation.Velocidad");
        Assert.Equal("X1", Sim.speedShow.text);
        Assert.Equal(0.3f, Sim.matchSpeed);
        World.Run("click MatchSimulation.Velocidad");

        // The next match starts at the chosen speed: 0.2 s a minute.
        World.Run("scene 3", "frames 3");
        Assert.Equal("X2", Sim.speedShow.text);
        Assert.Equal(0.2f, Sim.matchSpeed);
        KickOff();
        World.Run("seconds 1.05");
        Assert.True(Minute() == 5 || Offered());
    }

    [Fact]
    public void The_final_whistle_shows_the_result_the_ratings_the_counters_and_counts_the_salary_up()
    {
        Enter(() =>
        {
            GM.MatchSpeed = 3;
            GM.countx2 = 0;
            GPD.GainedCoins = 20;
            GPD.XSueldo = 0.25f;
        });
        float entrenador = GPD.Entrenador, aficion = GPD.Aficion;
        int ganados = GPD.TotalGanados;
        KickOff();
        PlayToEnd();
        Assert.InRange(Minute(), 90, 95);
        Assert.False(Sim.jugando);
        int t1 = Sim.team1Gol, t2 = Sim.team2Gol;
        Assert.Equal(t1, GM.gollocal);
        Assert.Equal(t2, GM.golvisit);
        Assert.Equal(t1.ToString(), Sim.resultadoFinLocal.text);
        Assert.Equal(t2.ToString(), Sim.resultadoFinVisit.text);
        int mios = Sim.jugadorLocal ? t1 : t2, suyos = Sim.jugadorLocal ? t2 : t1;
        Assert.Equal(mios > suyos ? "VICTORIA" : mios < suyos ? "DERROTA" : "EMPATE", Sim.mensajeFin.text);
        Assert.Equal(ganados + (mios > suyos ? 1 : 0), GPD.TotalGanados);
        Assert.Equal(GM.ligaJugador[GM.localTemp - 1].Name.ToUpper(), Sim.nombreTeam1.text);

        // Every play missed: no hits, so both ratings are 0 and each affinity drops 5.
        int plays = Sim.jugadas.Count;
        Assert.Equal(plays.ToString(), Sim.intTotalParticipaciones.text);
        Assert.Equal("0", Sim.intGoles.text);
        Assert.Equal("0", Sim.intPasesBuenos.text);
        Assert.Equal("0", Sim.intAsistencias.text);
        Assert.Equal("0.00", Sim.valEntrenaInt.text);
        Assert.Equal("-5", Sim.afinidadGanadaEntrenador.text);
        Assert.Equal("EL ENTRENADOR ESTÁ MUY DESCONTENTO", Sim.valEntrenador.text);
        Assert.Equal("LA AFICIÓN TE PITA", Sim.valAficionados.text);
        Assert.Equal(entrenador - 5, GPD.Entrenador);
        Assert.Equal(aficion - 5, GPD.Aficion);
        Assert.Equal(plays, GM.tempParticipaciones);
        Assert.Equal(plays, Sim.failImg.Count(i => i.gameObject.activeSelf));
        Assert.Contains("END_MATCH", World.Find<SFXManager>().sonidos);

        // Salary 20 x 1.25 counts up to 25, and is what leaving pays from the start of the count (the finish
        // button may come before its end); the finish button comes; no x2 on this first end screen.
        for (int i = 0; i < 600 && Sim.sueldo.text != "SUELDO: +01"; i++) World.Run("frames 1");
        Assert.Equal(25, (int)Field(Sim, "sueldoACobrar"));
        World.Run("seconds 6");
        Assert.Equal("SUELDO: +25", Sim.sueldo.text);
        Assert.True(Sim.botonParaFin.activeSelf);
        Assert.False(Sim.BotonX2.activeSelf);
        Assert.Equal(1, GM.countx2);
    }

    [Fact]
    public void On_the_fifth_end_screen_x2_doubles_the_salary_and_ResetPartido_pays_it_and_returns_to_the_menu()
    {
        Enter(() =>
        {
            GM.MatchSpeed = 3;
            GM.countx2 = 4;
            GM.cuentaPubli = 2;
            GPD.GainedCoins = 20;
            GPD.XSueldo = 0.25f;
        });
        KickOff();
        PlayToEnd();
        World.Run("seconds 4");
        Assert.True(Sim.BotonX2.activeSelf);
        Assert.Equal(0, GM.countx2);
        int monedas = GPD.Coins;

        World.Run("click MatchSimulation.OroX2");
        Assert.False(Sim.BotonX2.activeSelf);
        World.Run("seconds 3");
        Assert.Equal("SUELDO: +50", Sim.sueldo.text);
        Assert.True(Sim.botonParaFin.activeSelf);
        World.Run("click MatchSimulation.ResetPartido");
        Assert.Equal(monedas + 50, GPD.Coins);
        Assert.Equal(50, GM.sueldoACobrar);
        Assert.True(GM.aftermatch);
        Assert.Equal(0, GM.cuentaPubli);
        for (int i = 0; i < 300 && EngineHost.ActiveSceneIndex != 2; i++) World.Run("frames 1");
        Assert.Equal(2, EngineHost.ActiveSceneIndex);
    }

    // ---------------------------------------------------------------- rules

    [Fact]
    public void Possession_follows_the_team_values_within_ten_points_each_minute()
    {
        Enter(() =>
        {
            GM.ligaJugador[GM.localTemp - 1].TeamValue = 90;
            GM.ligaJugador[GM.visitanteTemp - 1].TeamValue = 60;
        });
        KickOff();
        for (int m = 0; m < 15; m++)
        {
            World.Run("seconds 0.3");
            if (Offered()) { World.Run(TiroFuera); Resolve(); }
            float p1 = (float)Field(Sim, "team1Por"), p2 = (float)Field(Sim, "team2Por");
            Assert.Equal(100f, p1 + p2);
            Assert.InRange(p1, 50f, 70f);
            // The label names the side ahead; a tie points at the away side.
            Assert.Equal(GM.ligaJugador[(p1 > p2 ? GM.localTemp : GM.visitanteTemp) - 1].Name, Sim.equipoPosesion.text);
        }
    }

    [Fact]
    public void A_benched_player_comes_on_after_minute_65_and_the_match_ends_between_90_and_95()
    {
        Enter(() => { GM.MatchSpeed = 3; GPD.Suplente = true; });
        RectTransform content = Sim.jugadorLocal ? Sim.matchActions.content1 : Sim.matchActions.content2;
        Assert.Contains(content.GetComponentsInChildren<Text>(), t => t.text == "EMPIEZAS EN EL BANQUILLO");
        KickOff();
        int entra = 0;
        for (int i = 0; i < 40000 && Sim.jugando; i++)
        {
            if (entra == 0 && content.GetComponentsInChildren<Text>().Any(t => t.text.EndsWith("' ENTRAS AL CAMPO"))) entra = Minute();
            // No play while on the bench.
            if (entra == 0) Assert.False(Offered());
            if (Offered()) World.Run(TiroFuera);
            else World.Run("frames 1");
        }
        Assert.False(Sim.jugando);
        Assert.InRange(Minute(), 90, 95);
        // A 1 in 5 chance each minute after 65: all but certain by the end.
        Assert.True(entra > 65);
        Assert.False(GPD.Suplente);
        Assert.Contains(content.GetComponentsInChildren<Text>(), t => t.text == entra + "' ENTRAS AL CAMPO");
    }

    [Fact]
    public void Plays_score_by_outcome_and_rate_the_player_by_hits_goals_and_assists()
    {
        // Three plays (Resistencia 30): a goal, a miss, a pass back; then the player is substituted.
        Enter(() => { GM.MatchSpeed = 3; GPD.Resistencia = 30; GPD.Edad = 18; });
        float entrenador = GPD.Entrenador, aficion = GPD.Aficion;
        KickOff();
        string[] swipes = { Tiro, TiroFuera, PaseAtras };
        foreach (string s in swipes)
        {
            Assert.True(WaitForPlay());
            World.Run(s, "seconds 12");
        }
        PlayToEnd();
        Assert.Equal(3, Sim.jugadas.Count);
        Assert.Equal("1", Sim.intGoles.text);
        Assert.Equal("1", Sim.intPasesBuenos.text);
        Assert.Equal("3", Sim.intTotalParticipaciones.text);
        Assert.Equal(1, Sim.golImg.Count(i => i.gameObject.activeSelf));
        Assert.Equal(1, Sim.failImg.Count(i => i.gameObject.activeSelf));
        Assert.Equal(1, Sim.passImg.Count(i => i.gameObject.activeSelf));
        // 2 hits of 3 = 66 %: coach 6 + 0.5 = 6.5, fans 6 + 1 = 7.
        Assert.Equal("6.50", Sim.valEntrenaInt.text);
        Assert.Equal("+2", Sim.afinidadGanadaEntrenador.text);
        Assert.Equal("7.00", Sim.valAficionInt.text);
        Assert.Equal("EL ENTRENADOR ESTÁ CONTENTO", Sim.valEntrenador.text);
        Assert.Equal("LA AFICIÓN TE APLAUDE", Sim.valAficionados.text);
        Assert.Equal(entrenador + 1.5f, GPD.Entrenador);
        Assert.Equal(aficion + 2f, GPD.Aficion);
        Assert.Equal(6.75f, GM.tempValoracion);
    }

    [Fact]
    public void A_forward_pass_to_a_teammate_in_range_becomes_an_assist_when_he_scores()
    {
        // The keeper stays put at level 0; with enough seeds one of the teammate's shots goes in.
        bool asistencia = false;
        for (int seed = 1; seed <= 6 && !asistencia; seed++)
        {
            Enter(() => GM.MatchSpeed = 3, seed: seed);
            KickOff();
            Assert.True(WaitForPlay());
            int pases = GPD.TotalPases, asistencias = GPD.TotalAsistencias, marcador = Sim.jugadorLocal ? Sim.team1Gol : Sim.team2Gol;
            // Up and left: the teammate ahead on the left; near enough to the goal, he shoots at once.
            World.Run("swipe 540 600 240 900");
            for (int i = 0; i < 90 && !Sim.asistencia && Sim.jugadas.Count == 0; i++) World.Run("frames 1");
            if (!Sim.asistencia) continue;
            Assert.Equal(pases + 1, GPD.TotalPases);
            for (int i = 0; i < 60 && !Sim.goal && Sim.jugadas.Count == 0; i++) World.Run("frames 1");
            if (!Sim.goal) continue;
            Assert.Equal("¡ASISTENCIA!", Sim.mensaje.text);
            // The teammate's goal counts for the player's side.
            Assert.Equal(marcador + 1, Sim.jugadorLocal ? Sim.team1Gol : Sim.team2Gol);
            World.Run("seconds 10.5");
            Assert.Equal(asistencias + 1, GPD.TotalAsistencias);
            Assert.True(Sim.jugadas.Single().asistencia);
            asistencia = true;
        }
        Assert.True(asistencia);
    }

    [Fact]
    public void The_keeper_reaches_a_central_shot_and_a_better_keeper_reaches_further()
    {
        // A low shot 2.8 m right of centre: the division-3 keeper (level 0) does not get there, the division-1
        // keeper (level 2) does.
        bool[] paradas = new bool[3];
        foreach (int nivel in new[] { 0, 2 })
        {
            Enter(() => GM.ligaJugador[GPD.Team - 1].Division = 3 - nivel);
            KickOff();
            Assert.True(WaitForPlay());
            World.Run("swipe 540 300 664 699");
            Resolve();
            paradas[nivel] = !Sim.goal;
        }
        Assert.False(paradas[0]);
        Assert.True(paradas[2]);
    }

    [Fact]
    public void The_aim_error_stays_within_rangoPrecision()
    {
        Enter(() => GPD.Precision = 31);
        KickOff();
        Assert.Equal(7f, Ball.rangoPrecision);
        Assert.Equal(76f, Ball.fuerza);
        Assert.True(WaitForPlay());
        BallTarget diana = World.Find<BallTarget>();
        // Aimed 1 m right of centre and 1 m high.
        World.Run("swipe 540 300 608 911", "seconds 0.7");
        Assert.True(diana.marca.activeSelf);
        Assert.InRange(diana.transform.position.x, 1f - 0.7f, 1f + 0.7f);
        Assert.InRange(diana.transform.position.y, 1f - 0.35f, 1f + 0.35f);
        Assert.Equal(10f, diana.transform.position.z);
        Assert.True(Sim.chutado);
    }

    [Fact]
    public void A_late_block_after_a_completed_pass_does_not_stop_the_match_clock()
    {
        Enter();
        KickOff();
        Assert.True(WaitForPlay());
        World.Run(PaseAtras);
        for (int i = 0; i < 300 && Ball.estado != Pelota.Estado.Resuelta; i++) World.Run("frames 1");
        // A defender's legs reach the ball the teammate has received: the pass still counts.
        GameObject piernas = World.Find<PiernasDefensas>().gameObject;
        piernas.transform.position = Ball.transform.position;
        Resolve();
        Assert.True(Sim.jugadas.Single().pase);
        int minuto = Minute();
        World.Run("seconds 2");
        Assert.True(Minute() > minuto || Offered());
        Assert.Single(Sim.jugadas);
    }

    [Fact]
    public void A_defender_sent_to_a_point_goes_there_after_having_marked_the_player()
    {
        Enter();
        KickOff();
        Assert.True(WaitForPlay());
        Defensa defensa = World.Find<Defensa>();
        defensa.Desmarque(Vector3.zero);
        World.Run("seconds 4");
        Vector3 punto = new Vector3(-12f, 0f, -20f);
        defensa.Desmarque(punto);
        World.Run("seconds 4");
        // Near the point, then a slide straight toward the goal (+z), not toward the player.
        Assert.InRange(defensa.transform.position.x, punto.x - 1f, punto.x + 1f);
        Assert.InRange(defensa.transform.position.z, punto.z + 1.5f + 4f, punto.z + 2.5f + 6.5f);
    }

    [Fact]
    public void A_captain_gets_set_pieces_and_a_free_kick_brings_the_wall_that_jumps_at_the_shot()
    {
        // The wall reads the division of the league's first club: in division 2 its players 1 and 2 always jump.
        Enter(() => { GM.MatchSpeed = 3; GPD.Capitan = true; GPD.Resistencia = 100; GM.ligaJugador[0].Division = 2; });
        RectTransform content = Sim.jugadorLocal ? Sim.matchActions.content1 : Sim.matchActions.content2;
        Assert.Contains(content.GetComponentsInChildren<Text>(), t => t.text == "ERES EL CAPITÁN");
        KickOff();
        LogicaBarrera barrera = World.Find<LogicaBarrera>();
        bool falta = false;
        while (!falta && WaitForPlay())
        {
            falta = Ball.tipoJugada == Pelota.TipoJugada.Falta;
            if (!falta)
            {
                World.Run(TiroFuera);
                Resolve();
            }
        }
        Assert.True(falta);
        Assert.True(barrera.gameObject.activeSelf);
        Vector3 balon = Ball.transform.position;
        Assert.Equal(Ball.posicionFalta, balon);
        Assert.Equal(9.15f, Vector3.Distance(new Vector3(balon.x, 0f, balon.z), barrera.transform.position), 3);
        foreach (Animator a in barrera.jugadoresAnimator) a.ResetTrigger("Salto1");
        // Any swipe is a shot from a free kick, even a sideways one.
        World.Run("swipe 540 600 900 650");
        Assert.NotEqual(JugadorMover.TipoMovimiento.PASE, Sim.jugadorMover.GetTipoTiro());
        World.Run("frames 30");
        Assert.True(Sim.chutado || Sim.jugadas.Count > 0 || Sim.goal);
        Assert.Equal(new[] { false, true, true, false }, barrera.jugadoresAnimator.Select(a => a.GetTrigger("Salto1")).ToArray());
    }
}
