// The start, the loading screens, the reset and the saved career (build indices 0, 1, 4, 6), and the rules the
// GameManager core rests on: one kept instance, the saved league tables, the quick results, season-end moves.
using System.Linq;
using UnityEngine;
using Xunit;

public class CoreTests
{
    static string Texts() { return World.Run("show"); }

    // Frames one at a time until the text shows up (or the limit is reached); the texts seen on the way.
    static string RunUntil(string wanted, int maxFrames)
    {
        string seen = "";
        for (int i = 0; i < maxFrames; i++)
        {
            string now = Texts();
            seen += now + "\n";
            if (now.Contains(wanted)) break;
            World.Run("frames 1");
        }
        return seen;
    }

    [Fact]
    public void Start_shows_loading_then_touch_to_start_and_a_touch_opens_the_menu()
    {
        World.Start(0);
        World.Run("frames 1");
        Assert.Contains("Canvas/LoadingText: CARGANDO", Texts());
        Assert.True(World.Find<PantallaCargaInicial>().imagenLoading.activeSelf);

        string seen = RunUntil("TOCA LA PANTALLA PARA EMPEZAR", 60);
        Assert.Contains("Canvas/LoadingText: TOCA LA PANTALLA PARA EMPEZAR", seen);
        Assert.False(World.Find<PantallaCargaInicial>().imagenLoading.activeSelf);
        World.Run("frames 30");
        Assert.Equal(0, EngineHost.ActiveSceneIndex);

        World.Run("touch", "frames 2");
        Assert.Equal(2, EngineHost.ActiveSceneIndex);
        Assert.Equal("Game manager", GameManager.Instance.gameObject.name);
    }

    [Theory]
    [InlineData(1, 2)]
    [InlineData(4, 5)]
    public void A_loading_screen_shows_the_percentage_and_goes_on_by_itself(int loader, int next)
    {
        World.Start(loader);
        string seen = RunUntil("scene " + next, 60);
        Assert.Contains("Canvas/LoadingText: CARGANDO: 00%", seen);
        string[] shown = seen.Split('\n').Where(l => l.StartsWith("Canvas/LoadingText: CARGANDO: ")).Distinct().ToArray();
        Assert.True(shown.Length >= 2, string.Join(" | ", shown));
        Assert.True(int.Parse(shown[1].Substring(shown[1].Length - 3, 2)) > 0, shown[1]);
        Assert.Contains("scene " + next, seen);
        Assert.Equal(next, EngineHost.ActiveSceneIndex);
    }

    [Fact]
    public void Reset_wipes_the_saved_career_and_goes_to_the_loading_screen_after_three_seconds()
    {
        World.Start(0);
        World.Run("frames 2");
        GameManager old = GameManager.Instance;
        old.GamePersistentData.Nombre = "ANA";
        old.SaveData();
        Assert.Contains("ANA", World.Run("prefs"));

        World.Run("scene 6", "frames 1");
        Assert.True(old == null);
        Assert.Equal("prefs 0", World.Run("prefs"));
        World.Run("seconds 2.9");
        Assert.Equal(6, EngineHost.ActiveSceneIndex);
        World.Run("seconds 0.2");
        Assert.Equal(1, EngineHost.ActiveSceneIndex);
        Assert.Null(GameManager.Instance.GamePersistentData.Nombre);
        Assert.False(GameManager.Instance.GamePersistentData.Iniciado);
    }

    [Fact]
    public void A_saved_career_is_what_the_next_start_reads()
    {
        World.Start(0);
        World.Run("frames 2");
        GameManager gm = GameManager.Instance;
        gm.GamePersistentData.Nombre = "LUIS";
        gm.GamePersistentData.Coins = 345;
        gm.GamePersistentData.Potencia = 41;
        gm.GamePersistentData.Color = new Color(0.5f, 0.25f, 1f, 1f);
        gm.GamePersistentData.PeloIndex = 3;
        gm.botasCompradas[1].comprado = true;
        gm.SaveData();
        Assert.Contains("\"Nombre\":\"LUIS\"", World.Run("prefs"));

        World.Restart(0);
        World.Run("frames 2");
        PersistentData d = GameManager.Instance.GamePersistentData;
        Assert.NotSame(gm, GameManager.Instance);
        Assert.Equal("LUIS", d.Nombre);
        Assert.Equal(345, d.Coins);
        Assert.Equal(41, d.potencia);
        Assert.Equal(new Color(0.5f, 0.25f, 1f, 1f), d.Color);
        Assert.Equal("Pelo3", d.Pelo.name);
        Assert.True(GameManager.Instance.botasCompradas[1].comprado);
        Assert.False(GameManager.Instance.botasCompradas[0].comprado);
    }

    [Fact]
    public void One_game_manager_lives_on_a_second_scene_zero_and_a_destroyed_one_is_made_again()
    {
        World.Start(0);
        World.Run("frames 2");
        GameManager gm = GameManager.Instance;
        Assert.Same(gm, Singleton<GameManager>.Instance);

        World.Run("scene 0", "frames 2");
        Assert.Same(gm, GameManager.Instance);
        Assert.Single(EngineHost.AllObjects(), g => g != null && g.GetComponent<GameManager>() != null);

        Object.Destroy(gm.gameObject);
        World.Run("frames 1");
        GameManager made = GameManager.Instance;
        Assert.NotSame(gm, made);
        Assert.Equal("Game manager", made.gameObject.name);
        Assert.Equal("Audio manager", AudioManager.Instance.gameObject.name);
    }

    // A fresh game manager with the 240 clubs in their tables, as a new career puts them.
    static GameManager WithLeagues()
    {
        World.Start(0);
        World.Run("frames 2");
        GameManager gm = GameManager.Instance;
        string[] paises = { "España", "Alemania", "Francia", "Italia", "Inglaterra" };
        Equipo[][] ligas = { gm.ligaEspanola1, gm.ligaEspanola2, gm.ligaEspanola3, gm.ligaAlemana1, gm.ligaAlemana2, gm.ligaAlemana3,
            gm.ligaFrancesa1, gm.ligaFrancesa2, gm.ligaFrancesa3, gm.ligaItaliana1, gm.ligaItaliana2, gm.ligaItaliana3,
            gm.ligaInglesa1, gm.ligaInglesa2, gm.ligaInglesa3 };
        for (int l = 0; l < 15; l++)
            for (int i = 0; i < 16; i++)
            {
                string key = (l * 16 + i + 1).ToString();
                Equipo e = ligas[l][i];
                e.Key = l * 16 + i + 1;
                e.Name = TeamsDB.GetTeamName("name", key);
                e.TeamValue = TeamsDB.GetTeamValue("value", key);
                e.Division = TeamsDB.GetTeamDivision("division", key);
                e.LeagueName = TeamsDB.GetTeamCountry("pais", key);
                Assert.Equal(paises[l / 3], e.LeagueName);
                Assert.Equal(l % 3 + 1, e.Division);
            }
        return gm;
    }

    [Fact]
    public void The_player_table_stays_the_same_array_after_saving_loading_and_restarting()
    {
        GameManager gm = WithLeagues();
        gm.ligaJugador = gm.ligaAlemana2;
        gm.ligaJugador[4].Puntos = 12;
        gm.SaveLigas();
        gm.ligaJugador[4].Puntos = 99;
        gm.LoadLigas();
        Assert.Same(gm.ligaAlemana2, gm.ligaJugador);
        Assert.Equal(12, gm.ligaAlemana2[4].Puntos);

        World.Restart(0);
        World.Run("frames 2");
        GameManager again = GameManager.Instance;
        Assert.Same(again.ligaAlemana2, again.ligaJugador);
        Assert.Equal(12, again.ligaJugador[4].Puntos);
        Assert.Equal("Alemania", again.ligaJugador[4].LeagueName);
        Assert.Equal(2, again.ligaJugador[4].division);
    }

    [Fact]
    public void A_quick_result_follows_the_two_club_values()
    {
        GameManager gm = WithLeagues();
        gm.ligaJugador = gm.ligaEspanola1;
        gm.ligaJugador[0].TeamValue = 95;
        gm.ligaJugador[15].TeamValue = 5;
        int strongWins = 0, weakWins = 0;
        for (int n = 0; n < 200; n++)
        {
            gm.DataTemporalPartidos.SimulateMatch(16, 1, 3);
            if (gm.DataTemporalPartidos.golLocalMatch3 > gm.DataTemporalPartidos.golVisitMatch3) weakWins++;
            if (gm.DataTemporalPartidos.golLocalMatch3 < gm.DataTemporalPartidos.golVisitMatch3) strongWins++;
        }
        Assert.True(strongWins > 150, "strong " + strongWins);
        Assert.True(weakWins < 10, "weak " + weakWins);
        Assert.Equal(0, gm.ligaJugador[0].PartidosTotales);
    }

    [Fact]
    public void Season_end_swaps_the_relegated_and_promoted_clubs_and_the_next_season_starts_clean()
    {
        GameManager gm = WithLeagues();
        gm.ligaJugador = gm.ligaFrancesa2;
        gm.GamePersistentData.Team = 3;
        gm.GamePersistentData.Jornada = 31;
        Equipo mine = gm.ligaFrancesa2[2];
        mine.Puntos = 70;
        mine.PartidosTotales = 30;
        mine.Division = 1;                  // FinLiga has already moved the champion up
        gm.bajaA2a1 = gm.ligaFrancesa1[14].Key; gm.bajaA2a2 = gm.ligaFrancesa1[15].Key;
        gm.subeA1a1 = mine.Key; gm.subeA1a2 = gm.ligaFrancesa2[7].Key;
        gm.bajaA3a1 = gm.ligaFrancesa2[14].Key; gm.bajaA3a2 = gm.ligaFrancesa2[15].Key;
        gm.subeA2a1 = gm.ligaFrancesa3[0].Key; gm.subeA2a2 = gm.ligaFrancesa3[1].Key;
        gm.tempEquipo = mine.Key;
        int espanola = gm.ligaEspanola1[3].Key;

        gm.ActualizarLigas("Francia");
        Assert.Same(mine, gm.ligaFrancesa1[14]);
        Assert.Equal(1, mine.Division);
        Assert.Equal(gm.bajaA2a1, gm.ligaFrancesa2[2].Key);
        Assert.Equal(2, gm.ligaFrancesa2[2].Division);
        Assert.Equal(gm.subeA2a1, gm.ligaFrancesa2[14].Key);
        Assert.Equal(2, gm.ligaFrancesa2[14].Division);
        Assert.Equal(gm.bajaA3a2, gm.ligaFrancesa3[1].Key);
        Assert.Equal(3, gm.ligaFrancesa3[1].Division);
        Assert.Equal(espanola, gm.ligaEspanola1[3].Key);
        Assert.All(new[] { gm.ligaFrancesa1, gm.ligaFrancesa2, gm.ligaFrancesa3 }.SelectMany(l => l), e => Assert.True(e.Key >= 97 && e.Key <= 144));

        // A good season (70 points in 30) brings offers from the division above the club's: already the first.
        gm.EquiposInteresados();
        Assert.InRange(gm.equipoEspanol, 1, 16);
        Assert.InRange(gm.equipoAleman, 49, 64);
        Assert.InRange(gm.equipoFrances, 97, 112);
        Assert.NotEqual(mine.Key, gm.equipoFrances);
        Assert.InRange(gm.equipoItaliano, 145, 160);
        Assert.InRange(gm.equipoIngles, 193, 208);

        gm.EmpezarNuevaLiga("Francia", 1);
        Assert.Same(gm.ligaFrancesa1, gm.ligaJugador);
        Assert.Equal(15, gm.GamePersistentData.Team);
        Assert.Equal(1, gm.GamePersistentData.Jornada);
        Assert.Equal(0, mine.Puntos);
        Assert.Equal(0, mine.PartidosTotales);
        Assert.Equal("ligaFrancesa1", PlayerPrefs.GetString("ligaJugador"));
    }

    [Fact]
    public void Energy_spent_from_full_starts_the_clock_and_videos_refill_energy_or_give_coins()
    {
        World.Start(0);
        World.Run("frames 2");
        PersistentData d = GameManager.Instance.GamePersistentData;
        d.Stamina = 15;
        GameManager.Instance.RestarEnergia(1);
        Assert.Equal(14, d.Stamina);
        Assert.True((System.DateTime.Now - d.TiempoCuentaAtras).TotalMinutes < 1);

        d.TiempoIlimitado = true;
        GameManager.Instance.RestarEnergia(1);
        Assert.Equal(14, d.Stamina);

        GameManager.Instance.ShowRewardedVideo(false, false);
        Assert.Equal(15, d.Stamina);
        GameManager.Instance.ShowRewardedVideo(false, true);
        Assert.Equal(50, d.Coins);
        Assert.Contains("\"Coins\":\"50\"", World.Run("prefs"));
    }

    [Fact]
    public void Texts_come_from_the_table_and_an_unknown_key_is_itself()
    {
        Assert.Equal("Cargando", Localization.GetString("es", "Cargando"));
        Assert.Equal("a\nb", Localization.GetString("es", "a\nb"));
        Assert.Equal("Hola ANA, soy tu entrenador en el CD X. ¡Bienvenido al equipo!",
            string.Format(Localization.GetString("es", "Tutorial.Inicio.1"), "ANA", "CD X"));
        Assert.Equal("España", Localization.GetString("es", "España"));
    }

    [Fact]
    public void The_x2_video_counts_the_salary_again_doubled_and_leaving_pays_it()
    {
        Career.Create();
        World.Run("scene 3", "frames 5");
        MatchSimulation sim = World.Find<MatchSimulation>();
        PersistentData d = GameManager.Instance.GamePersistentData;
        d.XSueldo = 0.5f;
        int coins = d.Coins;

        World.Run("click MatchSimulation.OroX2", "frames 1");
        Assert.False(sim.BotonX2.activeSelf);
        Assert.False(sim.botonParaFin.activeSelf);
        World.Run("seconds 2");
        Assert.True(sim.botonParaFin.activeSelf);
        Assert.EndsWith(": +60", sim.sueldo.text);

        World.Run("click MatchSimulation.ResetPartido", "frames 1");
        Assert.Equal(coins + 60, d.Coins);
        Assert.Equal(60, GameManager.Instance.sueldoACobrar);
        Assert.True(GameManager.Instance.aftermatch);
        World.Run("frames 1");
        Assert.Equal(1, EngineHost.ActiveSceneIndex);
    }
}
