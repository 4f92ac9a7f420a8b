// The season (issue 5): fixtures and energy, a round into the table, the briefcase event, the table,
// the end of season and the transfer market, each from a saved career, then the rules they rest on.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts a fresh career with Career.Create. It drives the game world through World.Run
/// commands and panel calls, then checks the GameManager and PersistentData fields and the texts on
/// the panels.
/// </summary>
public class SeasonTests
{
    static GameManager GM { get { return GameManager.Instance; } }
    static PersistentData GPD { get { return GameManager.Instance.GamePersistentData; } }
    /// <summary>
    /// Expected texts are looked up in the career's own GM.GameLanguage, so the assertions hold in
    /// any language the career uses.
    /// </summary>
    static string Loc(string key) { return Localization.GetString(GM.GameLanguage, key); }
    /// <summary>
    /// GPD.Team is 1-based, so the player's club sits at index Team - 1 of ligaJugador.
    /// </summary>
    static Equipo Me { get { return GM.ligaJugador[GPD.Team - 1]; } }

    /// <summary>
    /// A panel that is found but inactive counts as not shown, and a missing component gives false
    /// rather than an exception.
    /// </summary>
    static bool Active<T>() where T : Component
    {
        T c = World.Find<T>();
        return c != null && c.gameObject.activeInHierarchy;
    }

    // The last round's match as the match scene leaves it, then back to the menu.
    static void VolverDelPartido(int golesJugador, int golesRival, float valoracion, bool maletinFail = false)
    {
        // Chooses which side gets the player's goals. At home, 2-0 sets gollocal 2 and golvisit 0;
        // away, the same call sets gollocal 0 and golvisit 2.
        bool enCasa = GPD.Team == GM.localTemp;
        GM.gollocal = enCasa ? golesJugador : golesRival;
        GM.golvisit = enCasa ? golesRival : golesJugador;
        GM.tempValoracion = valoracion;
        GM.tempParticipaciones = 3;
        GM.maletinFail = maletinFail;
        // aftermatch marks a finished match for the menu scene that "scene 2" loads within the ten
        // frames. The briefcase test shows that handling it clears both this flag and maletinFail.
        GM.aftermatch = true;
        World.Run("scene 2", "frames 10");
    }

    static void Puntos(params int[] puntos)
    {
        // Fills all 16 clubs in table order, and clubs past the given values get 0. Puntos(41, 59)
        // gives index 0 41 points, index 1 59 points and every other club 0.
        for (int i = 0; i < 16; i++) GM.ligaJugador[i].Puntos = i < puntos.Length ? puntos[i] : 0;
    }

    [Fact]
    public void Play_lists_the_round_then_spends_one_energy_or_opens_the_no_energy_panel()
    {
        Career.Create();
        PanelPartidos partidos = World.Find<PanelPartidos>();
        // With events off and no stamina, the first Show only lists the round and the second Show
        // stands for the play press.
        GPD.PlusEventos = false;
        GPD.JornadasSinEventos = 0;
        GPD.Stamina = 0;

        partidos.Show();
        World.Run("seconds 1");
        Assert.Equal(Loc("Partidos.Jornada").ToUpper() + " 1", partidos.jornadaText.text);
        // Round 1: 11-12, 13-4, 16-15, 3-10, 6-2, 7-1, 8-5, 9-14.
        int[] locales = { 11, 13, 16, 3, 6, 7, 8, 9 };
        int[] visitantes = { 12, 4, 15, 10, 2, 1, 5, 14 };
        UnityEngine.UI.Text[] textos = { partidos.local1, partidos.local2, partidos.local3, partidos.local4,
            partidos.local5, partidos.local6, partidos.local7, partidos.local8 };
        UnityEngine.UI.Text[] textosV = { partidos.visitante1, partidos.visitante2, partidos.visitante3, partidos.visitante4,
            partidos.visitante5, partidos.visitante6, partidos.visitante7, partidos.visitante8 };
        // Fixture sides hold 1-based club numbers, so each is shifted by one to index ligaJugador.
        for (int n = 0; n < 8; n++)
        {
            Assert.Equal(GM.ligaJugador[locales[n] - 1].Name.ToUpper(), textos[n].text);
            Assert.Equal(GM.ligaJugador[visitantes[n] - 1].Name.ToUpper(), textosV[n].text);
        }
        // The round's match for the player is held in localTemp and visitanteTemp, and the
        // pre-match screen later reads them.
        Assert.True(GM.localTemp == GPD.Team || GM.visitanteTemp == GPD.Team);
        Assert.Contains(Me.Name.ToUpper(), textos.Concat(textosV).Select(t => t.text));

        // No energy: the no-energy panel, nothing spent, no match.
        partidos.Show();
        World.Run("frames 5");
        Assert.True(Active<PanelNoEnergia>());
        Assert.Equal(0, GPD.Stamina);
        Assert.False(Active<PanelPrePartido>());

        // With energy the same press spends one and goes to the pre-match screen.
        GPD.Stamina = 5;
        partidos.Show();
        World.Run("frames 5");
        Assert.Equal(4, GPD.Stamina);
        // With PlusEventos false, a played round adds one to the count of rounds without an event,
        // taking it from 0 to 1.
        Assert.Equal(1, GPD.JornadasSinEventos);
        Assert.True(Active<PanelPrePartido>());
        Assert.False(partidos.gameObject.activeSelf);
        PanelPrePartido previo = World.Find<PanelPrePartido>();
        Assert.Equal(GM.ligaJugador[GM.localTemp - 1].Name.ToUpper(), previo.localTeam.text);
        Assert.Equal(GM.ligaJugador[GM.visitanteTemp - 1].Name.ToUpper(), previo.visitorTeam.text);
    }

    [Fact]
    public void A_round_goes_into_the_table_moves_the_matchday_shows_the_newspaper_and_is_saved()
    {
        Career.Create();
        // The rival is whichever side of the stored match is not the player's club.
        int rival = GPD.Team == GM.localTemp ? GM.visitanteTemp : GM.localTemp;
        string rivalName = GM.ligaJugador[rival - 1].Name;

        VolverDelPartido(2, 0, 6f);

        Assert.Equal(2, GPD.Jornada);
        Assert.Equal(1, Me.PartidosGanados);
        Assert.Equal(3, Me.Puntos);
        Assert.Equal(1, GM.ligaJugador[rival - 1].PartidosPerdidos);
        // Every club played round 1, so each has exactly one result. Points follow 3 per win and 1
        // per draw: a draw gives 1 and a loss 0.
        foreach (Equipo e in GM.ligaJugador)
        {
            Assert.Equal(1, e.PartidosTotales);
            Assert.Equal(1, e.PartidosGanados + e.PartidosEmpatados + e.PartidosPerdidos);
            Assert.Equal(3 * e.PartidosGanados + e.PartidosEmpatados, e.Puntos);
        }
        // Places must form a permutation of 1 to 16, with no shared or missing place.
        Assert.Equal(Enumerable.Range(1, 16), GM.ligaJugador.Select(e => e.Clasificacion).OrderBy(c => c));

        // The table is shown with the round in it, the newspaper on top with the win and rating.
        PanelClasificacion tabla = World.Find<PanelClasificacion>();
        Assert.True(tabla.gameObject.activeInHierarchy);
        // Table rows are ordered by place, so the row index is the place minus one, and its text
        // reads "place) NAME".
        int fila = Me.Clasificacion - 1;
        Assert.Equal((fila + 1) + ") " + Me.Name.ToUpper(), tabla.nombres[fila].text);
        Assert.Equal("3", tabla.puntos[fila].text);
        Assert.Equal("1", tabla.pg[fila].text);
        PanelPeriodico periodico = World.Find<PanelPeriodico>();
        Assert.True(periodico.gameObject.activeInHierarchy);
        // The win headline takes the rival then the player's club; the description takes the club
        // then the player's name.
        Assert.Equal(string.Format(Loc("Periodico.Titular.Gana.Bien"), rivalName, Me.Name).ToUpper(), periodico.titular.text);
        Assert.Equal(string.Format(Loc("Periodico.Descripcion.Gana.Bien"), Me.Name, GPD.Nombre).ToUpper(), periodico.descripcion.text);

        // Continue goes back to the menu, the third return opens the limited offer; the round survives a restart.
        GM.cuentaOferta = 2;
        World.Run("click PanelPeriodico.Continuar", "frames 5");
        Assert.False(periodico.gameObject.activeInHierarchy);
        Assert.True(Active<PopUpOferta>());
        Assert.Equal(-5, GM.cuentaOferta);
        int[] puntos = GM.ligaJugador.Select(e => e.Puntos).ToArray();
        // Restart reloads from saved data; the touch and 15 frames must land on the menu scene,
        // index 2.
        World.Restart();
        World.Run("frames 5", "touch", "frames 15");
        Assert.Equal(2, EngineHost.ActiveSceneIndex);
        Assert.Equal(2, GPD.Jornada);
        // Equal points after the reload show the round was saved, not just held in memory.
        Assert.Equal(puntos, GM.ligaJugador.Select(e => e.Puntos).ToArray());
        Assert.All(GM.ligaJugador, e => Assert.Equal(1, e.PartidosTotales));
    }

    [Fact]
    public void The_briefcase_event_is_accepted_then_a_match_played_well_brings_the_briefcase_newspaper()
    {
        Career.Create();
        PanelPartidos partidos = World.Find<PanelPartidos>();
        // Events on with two rounds already without one makes the play press open the event
        // instead of the pre-match screen. The count resets to 0, yet one stamina is still spent.
        GPD.PlusEventos = true;
        GPD.JornadasSinEventos = 2;
        GPD.Stamina = 5;
        int monedas = GPD.Coins;

        partidos.Show();
        World.Run("seconds 1");
        partidos.Show();
        World.Run("frames 5");
        Assert.True(Active<EventosJuego>());
        Assert.False(Active<PanelPrePartido>());
        Assert.Equal(0, GPD.JornadasSinEventos);
        Assert.Equal(4, GPD.Stamina);

        World.Run("click EventosJuego.Aceptar", "frames 5");
        Assert.True(GM.maletin);
        // Accepting adds the event's dinero to the coins and sets GM.maletin.
        Assert.Equal(monedas + World.Find<EventosJuego>().dinero, GPD.Coins);
        Assert.False(Active<EventosJuego>());
        Assert.True(Active<PanelPrePartido>());

        // The match (MatchSimulation.FinalPartido) sets maletinFail for a rating of 2.5 or more.
        int rival = GPD.Team == GM.localTemp ? GM.visitanteTemp : GM.localTemp;
        // maletin is cleared before the return, so the briefcase newspaper here comes from the
        // maletinFail flag passed with the 1-1 draw.
        GM.maletin = false;
        VolverDelPartido(1, 1, 7f, true);
        Assert.False(GM.maletinFail);
        Assert.False(GM.aftermatch);
        Assert.Equal(2, GPD.Jornada);
        PanelPeriodico periodico = World.Find<PanelPeriodico>();
        Assert.True(periodico.gameObject.activeInHierarchy);
        // The briefcase headline is formatted with a line break as its only argument.
        Assert.Equal(string.Format(Loc("Periodico.Titular.Maletin"), "\n").ToUpper(), periodico.titular.text);
        Assert.Equal(string.Format(Loc("Periodico.Descripcion.Maletin"), GPD.Nombre, Me.Name, GM.ligaJugador[rival - 1].Name).ToUpper(),
            periodico.descripcion.text);
    }

    [Fact]
    public void The_league_table_is_sorted_by_points_and_ties_keep_the_table_order()
    {
        Career.Create();
        // Ties are built in: 31 at index 15 comes first, 30 at index 1 second, then three clubs on
        // 28.
        Puntos(10, 30, 28, 28, 0, 25, 28, 0, 0, 0, 0, 0, 0, 0, 0, 31);
        // The expected order sorts by points descending and, on equal points, by position in
        // ligaJugador.
        List<Equipo> esperado = GM.ligaJugador.Select((e, i) => new { e, i })
            .OrderByDescending(x => x.e.Puntos).ThenBy(x => x.i).Select(x => x.e).ToList();

        // The menu's Show with argument 5 opens the table; two seconds let it fill.
        World.Run("click MainMenuManager.Show 5", "seconds 2");

        PanelClasificacion tabla = World.Find<PanelClasificacion>();
        Assert.True(tabla.gameObject.activeInHierarchy);
        for (int r = 0; r < 16; r++)
        {
            Assert.Equal((r + 1) + ") " + esperado[r].Name.ToUpper(), tabla.nombres[r].text);
            Assert.Equal(esperado[r].Puntos.ToString(), tabla.puntos[r].text);
            Assert.Equal(r + 1, esperado[r].Clasificacion);
            // Only the player's row shows the star.
            Assert.Equal(esperado[r] == Me, tabla.star[r].activeSelf);
        }
        // 28, 28, 28 at indices 2, 3, 6 take places 3, 4, 5 in that order.
        Assert.Equal(new[] { 3, 4, 5 }, new[] { 2, 3, 6 }.Select(i => GM.ligaJugador[i].Clasificacion));
    }

    [Fact]
    public void The_season_ends_with_the_title_promotion_and_starts_the_new_league_a_division_up()
    {
        Career.Create();
        // The three Spanish division arrays are kept so Assert.Same can later show that the new
        // league is one of these very arrays.
        Equipo[] tercera = GM.ligaEspanola3, segunda = GM.ligaEspanola2, primera = GM.ligaEspanola1;
        int miKey = Me.Key;
        // Round 30 with every club on 20 points and 29 played, while the player has 80. A win
        // therefore makes the player first.
        GPD.Jornada = 30;
        foreach (Equipo e in GM.ligaJugador) { e.Puntos = 20; e.PartidosTotales = 29; e.PartidosGanados = 5; e.PartidosEmpatados = 5; e.PartidosPerdidos = 19; }
        Me.Puntos = 80;
        // SetTeams(30) loads round 30's fixture so that the match return below plays the last
        // round.
        World.Find<PanelPartidos>().SetTeams(30);

        VolverDelPartido(3, 0, 8f);
        // Jornada moves past the last round to 31, which the end of season relies on.
        Assert.Equal(31, GPD.Jornada);
        Assert.Equal(1, Me.Clasificacion);
        // The champion edition first, then the end-of-season panel.
        World.Run("click PanelPeriodico.Continuar", "frames 5");
        Assert.True(GPD.ExtraExtra);
        World.Run("click PanelPeriodico.Continuar", "frames 5");
        FinLiga fin = World.Find<FinLiga>();
        Assert.True(fin.gameObject.activeInHierarchy);
        // The message opens with the title text for division 3 and closes with the promotion text
        // for division 2.
        Assert.StartsWith(string.Format(Loc("Fintemporada.mensaje.win"), "\n", "3", Loc("España")), fin.mensaje.text);
        Assert.EndsWith(string.Format(Loc("Fintemporada.mensaje.ascenso"), "\n", "\n", "2", Loc("España")), fin.mensaje.text);

        World.Run("click FinLiga.BotonContinueAPantallaDeAscensosYDespcensos", "frames 5");
        // The player's key is recorded as the first club promoted out of division 3.
        Assert.Equal(miKey, GM.subeA2a1);
        Assert.Equal(Me.Name, fin.sube3a21.text);
        int[] bajanDe1 = { GM.bajaA2a1, GM.bajaA2a2 }, subenDe2 = { GM.subeA1a1, GM.subeA1a2 };
        int[] bajanDe2 = { GM.bajaA3a1, GM.bajaA3a2 }, subenDe3 = { GM.subeA2a1, GM.subeA2a2 };
        // Club keys are snapshotted before the market step, which is where the moves are applied
        // to the arrays.
        HashSet<int> antes1 = new HashSet<int>(primera.Select(e => e.Key)), antes2 = new HashSet<int>(segunda.Select(e => e.Key)),
            antes3 = new HashSet<int>(tercera.Select(e => e.Key));

        World.Run("click FinLiga.OfertasFinTemporada", "frames 5");
        Assert.Equal(miKey, GM.tempEquipo);
        // Promotions and relegations in all three Spanish divisions, each club's division set.
        antes1.ExceptWith(bajanDe1); antes1.UnionWith(subenDe2);
        antes2.ExceptWith(subenDe2); antes2.ExceptWith(bajanDe2); antes2.UnionWith(bajanDe1); antes2.UnionWith(subenDe3);
        antes3.ExceptWith(subenDe3); antes3.UnionWith(bajanDe2);
        Assert.Equal(antes1, new HashSet<int>(primera.Select(e => e.Key)));
        Assert.Equal(antes2, new HashSet<int>(segunda.Select(e => e.Key)));
        Assert.Equal(antes3, new HashSet<int>(tercera.Select(e => e.Key)));
        Assert.All(primera, e => Assert.Equal(1, e.Division));
        Assert.All(segunda, e => Assert.Equal(2, e.Division));
        Assert.All(tercera, e => Assert.Equal(3, e.Division));
        Assert.Equal(Loc("Fichar.Division") + ": 2", fin.divisionContinuar.text);

        World.Run("click FinLiga.BotonContinuar", "frames 5");
        // The new league is the division 2 array captured before the moves, now holding the
        // player's club.
        Assert.Same(segunda, GM.ligaJugador);
        Assert.Equal(miKey, Me.Key);
        Assert.Equal(1, GPD.Jornada);
        // The check requires played and points to add up to 0 for every club after the reset.
        Assert.All(GM.ligaJugador, e => Assert.Equal(0, e.PartidosTotales + e.Puntos));
        Assert.False(fin.gameObject.activeInHierarchy);
        Assert.False(Active<PopUptraspasos>());
    }

    [Fact]
    public void Relegation_from_division_two_and_an_accepted_offer_start_the_new_league_abroad()
    {
        Career.Create();
        // The player's club plays the season in Spain's division 2 and ends 15th.
        GM.ligaJugador = GM.ligaEspanola2;
        GPD.Team = 3;
        int miKey = Me.Key;
        GPD.Jornada = 31;
        // Points run 60, 58 and so on down to 30. The player's index 2 is set to 31, which falls
        // between index 14 (32) and index 15 (30); with 14 clubs above, that is 15th.
        for (int i = 0; i < 16; i++) { GM.ligaJugador[i].Puntos = 60 - 2 * i; GM.ligaJugador[i].PartidosTotales = 30; }
        Me.Puntos = 31;
        // On a canvas at the screen's centre the table is placed at its own height.
        GameObject.Find("Canvas").transform.position = new Vector3(540f, 960f, 0f);
        World.Find<PanelClasificacion>().ShowPostPartido();
        Assert.Equal(15, Me.Clasificacion);
        // The table's local y must be 0 to three decimals.
        Assert.Equal(0f, World.Find<PanelClasificacion>().transform.localPosition.y, 3);

        // At round 31 the play press opens the end-of-season panel instead of a match.
        World.Find<PanelPartidos>().Show();
        World.Run("frames 5");
        FinLiga fin = World.Find<FinLiga>();
        Assert.True(fin.gameObject.activeInHierarchy);
        // The relegation message is two line breaks, then the text for leaving division 2, then
        // the text for dropping into division 3.
        Assert.Equal("\n\n" + string.Format(Loc("Fintemporada.mensaje.baja"), "\n", "2", Loc("España"))
            + string.Format(Loc("Fintemporada.mensaje.descenso"), "\n", "\n", "3", Loc("España")), fin.mensaje.text);

        World.Run("click FinLiga.BotonContinueAPantallaDeAscensosYDespcensos", "frames 5",
            "click FinLiga.OfertasFinTemporada", "frames 5");
        // The player's key is the first club relegated from division 2 to 3.
        Assert.Equal(miKey, GM.bajaA3a1);
        Assert.Equal(3, GM.ligaEspanola3.First(e => e.Key == miKey).Division);
        Assert.Equal(Loc("Fichar.Division") + ": 3", fin.divisionContinuar.text);
        // Each offer's salary comes from its own club's division.
        Equipo aleman = new[] { GM.ligaAlemana1, GM.ligaAlemana2, GM.ligaAlemana3 }.SelectMany(l => l).First(e => e.Key == GM.equipoAleman);
        int sueldo = int.Parse(fin.sueldoOferta1.text);
        // Salary bounds are indexed by division, and index 0 is unused: division 1 allows 80 to
        // 150, division 2 50 to 80 and division 3 20 to 50.
        Assert.InRange(sueldo, new[] { 0, 80, 50, 20 }[aleman.Division], new[] { 0, 150, 80, 50 }[aleman.Division]);

        World.Run("click FinLiga.DarleAlEscudo ButtonAlemania", "seconds 1", "click FinLiga.BotonOK", "seconds 2");
        Equipo[] destino = aleman.Division == 1 ? GM.ligaAlemana1 : aleman.Division == 2 ? GM.ligaAlemana2 : GM.ligaAlemana3;
        Assert.Same(destino, GM.ligaJugador);
        Assert.Equal(GM.equipoAleman, Me.Key);
        Assert.Equal(1, GPD.Jornada);
        // Accepting sets GainedCoins to the offered salary and Aficion to 30.
        Assert.Equal(sueldo, GPD.GainedCoins);
        Assert.Equal(30f, GPD.Aficion);
        Assert.True(Active<PopUptraspasos>());
        Assert.False(fin.gameObject.activeInHierarchy);
    }

    [Fact]
    public void The_transfer_market_cancel_keeps_everything_and_confirm_moves_the_player_and_catches_the_league_up()
    {
        Career.Create();
        GPD.Jornada = 6;
        Equipo[] antes = GM.ligaJugador;
        int team = GPD.Team, sueldo = GPD.GainedCoins;
        PanelFichajes fichajes = World.Find<PanelFichajes>();

        fichajes.Show();
        // Picking the German club, refusing, then going back must leave the league, the club and
        // the salary unchanged.
        World.Run("click PanelFichajes.DarleAlEscudo ButtonAlemania", "seconds 1", "click PanelFichajes.BotonNo", "seconds 1",
            "click PanelFichajes.Atras", "frames 5");
        Assert.False(fichajes.gameObject.activeInHierarchy);
        Assert.Same(antes, GM.ligaJugador);
        Assert.Equal(team, GPD.Team);
        Assert.Equal(sueldo, GPD.GainedCoins);

        // The German tables have played two rounds; the destination catches up rounds 3 to 5.
        foreach (Equipo[] liga in new[] { GM.ligaAlemana1, GM.ligaAlemana2, GM.ligaAlemana3 })
            foreach (Equipo e in liga) { e.PartidosTotales = 2; e.PartidosGanados = 1; e.PartidosPerdidos = 1; e.Puntos = 3; }
        fichajes.Show();
        int clave = GM.equipoAleman;
        string desde = Me.Name;
        // Console output is captured to read the transfer log line. It is restored in finally, so
        // a failing run does not leave it redirected.
        System.IO.StringWriter log = new System.IO.StringWriter();
        System.IO.TextWriter consola = System.Console.Out;
        System.Console.SetOut(log);
        try { World.Run("click PanelFichajes.DarleAlEscudo ButtonAlemania", "seconds 1", "click PanelFichajes.BotonOK", "seconds 2"); }
        finally { System.Console.SetOut(consola); }
        Equipo[] destino = new[] { GM.ligaAlemana1, GM.ligaAlemana2, GM.ligaAlemana3 }.First(l => l.Any(e => e.Key == clave));
        Assert.Same(destino, GM.ligaJugador);
        Assert.Equal(clave, Me.Key);
        // The log line names the old club, then the new one.
        Assert.Contains("TraspasoSi " + desde + " -> " + Me.Name, log.ToString());
        Assert.Equal(int.Parse(fichajes.oferta1Sueldo.text), GPD.GainedCoins);
        Assert.True(GPD.Traspasado);
        Assert.True(Active<PopUptraspasos>());
        Assert.False(fichajes.gameObject.activeInHierarchy);
        // Moving at round 6 brings the destination from 2 played to 5 played. Its results stay
        // consistent, one per round, with points at 3 per win and 1 per draw.
        foreach (Equipo e in destino)
        {
            Assert.Equal(5, e.PartidosTotales);
            Assert.Equal(e.PartidosTotales, e.PartidosGanados + e.PartidosEmpatados + e.PartidosPerdidos);
            Assert.Equal(3 * e.PartidosGanados + e.PartidosEmpatados, e.Puntos);
        }

        // The market opened again before the menu reloads takes the club picked this time.
        fichajes.Show();
        // The French club is read before the second pick, and the move must follow this new
        // choice, not the earlier German one.
        int francesa = GM.equipoFrances;
        World.Run("click PanelFichajes.DarleAlEscudo ButtonFrancia", "seconds 1", "click PanelFichajes.BotonOK", "seconds 2");
        Assert.Equal(francesa, Me.Key);
    }

    [Fact]
    public void The_title_is_clinched_only_when_the_lead_beats_every_point_left()
    {
        Career.Create();
        PanelPeriodico periodico = World.Find<PanelPeriodico>();
        PanelClasificacion tabla = World.Find<PanelClasificacion>();
        GPD.Jornada = 25;

        // 6 rounds left are worth 18: 60 against 41 clinches, 59 only ties.
        Puntos(41, 59);
        tabla.ShowPostPartido();
        periodico.Show(false);
        periodico.Continuar();
        World.Run("frames 5");
        Assert.False(periodico.gameObject.activeInHierarchy);
        Assert.False(GPD.ExtraExtra);

        // A gap of 19 exceeds the 18 left, so the paper stays open on the champion edition and
        // ExtraExtra is set.
        Puntos(41, 60);
        tabla.ShowPostPartido();
        periodico.Show(false);
        periodico.Continuar();
        World.Run("frames 5");
        Assert.True(periodico.gameObject.activeInHierarchy);
        Assert.True(GPD.ExtraExtra);
        // The champion named is the leading club at index 1, not necessarily the player's.
        Assert.Equal(string.Format(Loc("Periodico.Titular.Campeon"), GM.ligaJugador[1].Name).ToUpper(), periodico.titular.text);
        Assert.Equal(string.Format(Loc("Periodico.Descripcion.Campeon"), 3, Loc("España"), "24").ToUpper(), periodico.descripcion.text);

        // After the champion page every return to the menu still counts toward the limited offer.
        GM.cuentaOferta = 2;
        periodico.Continuar();
        World.Run("frames 5");
        Assert.False(periodico.gameObject.activeInHierarchy);
        Assert.True(Active<PopUpOferta>());
    }
}
