// The start, the loading screens, the reset and the saved career (build indices 0, 1, 4, 6), and the rules the
// GameManager core rests on: the quick results and the clubs interested.
using System.Linq;
using UnityEngine;
using Xunit;

public class CoreTests
{
    /// <summary>
    /// Gives the host's "show" output; the tests look in it for lines such as "Canvas/LoadingText:
    /// CARGANDO".
    /// </summary>
    static string Texts() { return World.Run("show"); }

    // Frames one at a time until the text shows up (or the limit is reached); the texts seen on the way.
    static string RunUntil(string wanted, int maxFrames)
    {
        string seen = "";
        // Takes a snapshot before each frame, so the frame that first shows the wanted text is
        // included. If it never shows, all maxFrames snapshots come back and the caller's
        // Assert.Contains fails.
        for (int i = 0; i < maxFrames; i++)
        {
            string now = Texts();
            seen += now + "\n";
            // Stops before advancing, so on return the world is still in the first frame that
            // shows the wanted text.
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
        // Thirty more frames with no touch must leave the start scene at index 0, so only a touch
        // opens the menu.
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
        // Keeps the distinct percentage lines in the order they were seen; shown[0] is the 00%
        // line.
        string[] shown = seen.Split('\n').Where(l => l.StartsWith("Canvas/LoadingText: CARGANDO: ")).Distinct().ToArray();
        Assert.True(shown.Length >= 2, string.Join(" | ", shown));
        // Reads the two digits before the percent sign of the second value, e.g. "CARGANDO: 45%"
        // gives 45. This must be above 0, so the count rose.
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

        // By the engine's Object comparison a destroyed object compares equal to null, so the old
        // GameManager must be gone after the reset scene's first frame.
        World.Run("scene 6", "frames 1");
        Assert.True(old == null);
        Assert.Equal("prefs 0", World.Run("prefs"));
        // The scene is still 6 at 2.9 s and is 1 at 3.1 s, so the switch happens at about three
        // seconds.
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

        // The restarted world must read back every saved value from prefs, including bought boots.
        World.Restart(0);
        World.Run("frames 2");
        PersistentData d = GameManager.Instance.GamePersistentData;
        Assert.NotSame(gm, GameManager.Instance);
        Assert.Equal("LUIS", d.Nombre);
        Assert.Equal(345, d.Coins);
        Assert.Equal(41, d.potencia);
        Assert.Equal(new Color(0.5f, 0.25f, 1f, 1f), d.Color);
        // PeloIndex 3 must come back as the hair asset named "Pelo3".
        Assert.Equal("Pelo3", d.Pelo.name);
        Assert.True(GameManager.Instance.botasCompradas[1].comprado);
        // Boots 0 were never bought, so the loaded flag must stay false.
        Assert.False(GameManager.Instance.botasCompradas[0].comprado);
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
                // Each league has 16 clubs, and the key is l*16+i+1. For example, French division
                // 2 is l=7, so i=2 gives key 115. The country index is l/3 and the division is
                // l%3+1.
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
    public void A_quick_result_follows_the_two_club_values()
    {
        GameManager gm = WithLeagues();
        gm.ligaJugador = gm.ligaEspanola1;
        gm.ligaJugador[0].TeamValue = 95;
        gm.ligaJugador[15].TeamValue = 5;
        int strongWins = 0, weakWins = 0;
        for (int n = 0; n < 200; n++)
        {
            // Club 16 (index 15, value 5) plays at home against club 1 (index 0, value 95). A home
            // win therefore counts as a win for the weak side.
            gm.DataTemporalPartidos.SimulateMatch(16, 1, 3);
            if (gm.DataTemporalPartidos.golLocalMatch3 > gm.DataTemporalPartidos.golVisitMatch3) weakWins++;
            if (gm.DataTemporalPartidos.golLocalMatch3 < gm.DataTemporalPartidos.golVisitMatch3) strongWins++;
        }
        Assert.True(strongWins > 150, "strong " + strongWins);
        Assert.True(weakWins < 10, "weak " + weakWins);
        // Quick results must not change the clubs' match counts.
        Assert.Equal(0, gm.ligaJugador[0].PartidosTotales);
    }

    [Fact]
    public void Offers_come_from_the_division_above_after_a_good_season_and_never_from_the_own_club()
    {
        GameManager gm = WithLeagues();
        gm.ligaJugador = gm.ligaFrancesa2;
        // Team 3 is ligaFrancesa2[2], whose key is 7*16+3 = 115.
        gm.GamePersistentData.Team = 3;
        Equipo mine = gm.ligaFrancesa2[2];
        mine.PartidosTotales = 30;
        mine.Puntos = 44;                   // under 1.5 a match: the club's own division
        // Offers are random, so twenty rounds are run to show the own key, 115, never comes up.
        for (int n = 0; n < 20; n++)
        {
            gm.EquiposInteresados();
            // Keys 17-32 are Spanish division 2 (l=1), and keys 113-128 are French division 2
            // (l=7).
            Assert.InRange(gm.equipoEspanol, 17, 32);
            Assert.InRange(gm.equipoFrances, 113, 128);
            Assert.NotEqual(mine.Key, gm.equipoFrances);
        }
        // 45 points in 30 matches is exactly 1.5 a match.
        mine.Puntos = 45;                   // 1.5 a match: the division above
        gm.EquiposInteresados();
        // Division 1 in each country: Spain 1-16, Germany 49-64, France 97-112, Italy 145-160,
        // England 193-208.
        Assert.InRange(gm.equipoEspanol, 1, 16);
        Assert.InRange(gm.equipoAleman, 49, 64);
        Assert.InRange(gm.equipoFrances, 97, 112);
        Assert.InRange(gm.equipoItaliano, 145, 160);
        Assert.InRange(gm.equipoIngles, 193, 208);
    }
}
