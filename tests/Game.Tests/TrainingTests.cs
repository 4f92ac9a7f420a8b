// The training jobs (choose a drill, the power, precision and sprint drills, the end of a session), then the
// rules they rest on (training limit, energy, shot parameters, the stat gain). Every test starts from a saved
// career (Career.Create) and drives the game with the host's commands.
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

public class TrainingTests
{
    static GameManager GM { get { return GameManager.Instance; } }
    static PersistentData Datos { get { return GameManager.Instance.GamePersistentData; } }

    static string Texto(string clave)
    {
        return Localization.GetString(GM.GameLanguage, clave).ToUpper();
    }

    // From the menu of the saved career: open the training panel and choose drill `tipo`.
    static void Elegir(int tipo)
    {
        World.NoErrors(World.Run("click MainMenuManager.Show 2", "seconds 1", "click PanelEntrenar.Entreno " + tipo));
    }

    // Frames until the training scene has loaded and started.
    static EntrenosManager HastaEntreno()
    {
        for (int i = 0; i < 900 && EngineHost.ActiveSceneIndex != 5; i++)
            EngineHost.Frame();
        Assert.Equal(5, EngineHost.ActiveSceneIndex);
        World.Run("frames 2");
        return World.Find<EntrenosManager>();
    }

    // A saved career in the training scene of drill `tipo`, chosen from the menu; `preparar` changes the saved
    // data before the drill reads it.
    static EntrenosManager Entrenamiento(int tipo, Action preparar = null)
    {
        Career.Create();
        if (preparar != null) preparar();
        Elegir(tipo);
        return HastaEntreno();
    }

    // A swipe up the screen, `grados` right of straight up, `largo` pixels long; then the attempt runs out.
    static void Chute(float grados, float largo = 800f)
    {
        float a = grados * Mathf.Deg2Rad;
        World.NoErrors(World.Run(string.Format(CultureInfo.InvariantCulture, "swipe 540 400 {0} {1}",
            540f + largo * Mathf.Sin(a), 400f + largo * Mathf.Cos(a)), "seconds 2.5"));
    }

    // The swipe angle from the ball toward a point on the pitch.
    static float AnguloHacia(Vector3 desde, Vector3 hacia)
    {
        return Mathf.Atan2(hacia.x - desde.x, hacia.z - desde.z) * Mathf.Rad2Deg;
    }

    // Taps the run button every other frame until the end panel shows.
    static void Correr(EntrenosManager em)
    {
        for (int i = 0; i < 600 && !em.fin.gameObject.activeInHierarchy; i++)
            World.NoErrors(World.Run("click EntrenosManager.TapRun", "frames 2"));
        Assert.True(em.fin.gameObject.activeInHierarchy);
    }

    // ------------------------------------------------------------------ issue 7: the training jobs

    [Fact]
    public void ChooseDrill_SpendsEnergyShowsTheOverlayAndLoadsTheTrainingScene()
    {
        Career.Create();
        Elegir(1);
        Assert.Equal(14, Datos.Stamina);
        Assert.True(GM.entrPotencia);
        Assert.Equal(1, GM.limiteEntreno);
        Assert.False(World.Find<PanelEntrenar>().gameObject.activeInHierarchy);
        Assert.False(World.Find<MainMenuManager>().botonPlay.activeSelf);
        PantallaDeCarga carga = World.Find<PantallaDeCarga>();
        Assert.True(carga.cargar.activeInHierarchy);
        Assert.Equal(" ", carga.vs.text);

        EntrenosManager em = HastaEntreno();
        Assert.Equal(Texto("Entrenos.Titulo1"), em.title.text);
        Assert.Equal(Texto("Entrenos.Descripcion1"), em.descripcion.text);
        Assert.Equal("0/5", em.reloj.text);
        Assert.Equal("0", em.marca.text);
        Assert.True(em.panelStart.activeInHierarchy);
        Assert.False(em.meta.activeInHierarchy);
        Assert.Equal(new Vector3(0f, 0.11f, 0f), em.pelota.transform.position);
    }

    [Fact]
    public void ChooseDrill_IsRefusedAfterThreeTrainingsAndWithoutEnergy()
    {
        Career.Create();
        for (int tipo = 1; tipo <= 3; tipo++)
        {
            Elegir(tipo);
            World.NoErrors(World.Run("scene 2", "frames 5"));
        }
        Assert.Equal(3, GM.limiteEntreno);
        Assert.Equal(12, Datos.Stamina);

        // The fourth is refused before energy counts, and nothing is spent.
        PanelEntrenar panel = World.Find<PanelEntrenar>();
        Elegir(1);
        Assert.True(panel.panelNoMas.activeInHierarchy);
        Assert.False(panel.panelNoEnergia.gameObject.activeInHierarchy);
        Assert.Equal(12, Datos.Stamina);
        Assert.False(GM.entrPotencia);
        World.NoErrors(World.Run("click PanelEntrenar.CloseNoMasEntrenos"));
        Assert.False(panel.panelNoMas.activeInHierarchy);

        // Without energy: the no-energy panel, no session, no drill, no scene change.
        GM.limiteEntreno = 0;
        Datos.Stamina = 0;
        World.NoErrors(World.Run("click PanelEntrenar.Entreno 2", "seconds 8"));
        Assert.True(panel.panelNoEnergia.gameObject.activeInHierarchy);
        Assert.Equal(0, GM.limiteEntreno);
        Assert.False(GM.entrPrecision);
        Assert.Equal(2, EngineHost.ActiveSceneIndex);
    }

    [Fact]
    public void PowerDrill_FiveSwipesCountGoalsAndShowTheAttempts()
    {
        // Precision 100 takes the aim error away, so each swipe goes where it points.
        EntrenosManager em = Entrenamiento(1, () => Datos.Precision = 100);
        World.NoErrors(World.Run("click EntrenosManager.Empezar", "frames 2"));
        Assert.False(em.panelStart.activeInHierarchy);

        Chute(14f);                    // low right: in
        Assert.Equal("1/5", em.reloj.text);
        Assert.Equal("1", em.marca.text);
        Chute(0f);                     // at the keeper: saved
        Assert.Equal("2/5", em.reloj.text);
        Assert.Equal("1", em.marca.text);
        Chute(-14f);                   // low left: in, a second goal of the session
        Assert.Equal("3/5", em.reloj.text);
        Assert.Equal("2", em.marca.text);
        Chute(40f);                    // wide
        Chute(14f, 1500f);             // over the bar
        Assert.Equal("5/5", em.reloj.text);
        Assert.Equal("2", em.marca.text);
        Assert.Equal(2, em.goles);
        Assert.True(em.fin.gameObject.activeInHierarchy);
        Assert.Equal("2/5", em.fin.resultado.text);
    }

    [Fact]
    public void PrecisionDrill_PassesToTeammatesAreCounted()
    {
        EntrenosManager em = Entrenamiento(2, () => Datos.Precision = 100);
        Assert.Equal(Texto("Entrenos.Titulo2"), em.title.text);
        Assert.False(em.portero.gameObject.activeInHierarchy);
        Assert.Equal(new Vector3(-12f, 0.11f, 4f), em.pelota.transform.position);
        World.NoErrors(World.Run("click EntrenosManager.Empezar", "frames 2"));

        for (int i = 1; i <= 4; i++)
        {
            Chute(AnguloHacia(em.pelota.transform.position, em.companeros.companeros[0].transform.position), 600f);
            Assert.Equal(i + "/5", em.reloj.text);
            Assert.Equal(i.ToString(), em.marca.text);
        }
        Chute(-30f, 600f);             // to nobody
        Assert.Equal("5/5", em.reloj.text);
        Assert.Equal("4", em.marca.text);
        Assert.Equal(4, em.pases);
        Assert.True(em.fin.gameObject.activeInHierarchy);
    }

    [Fact]
    public void SprintDrill_CountdownTapsAndTheClockStopsAtTheFinishLine()
    {
        EntrenosManager em = Entrenamiento(3);
        Assert.Equal(Texto("Entrenos.Titulo3"), em.title.text);
        Assert.False(em.pelota.gameObject.activeInHierarchy);
        Assert.False(em.portero.gameObject.activeInHierarchy);
        Assert.Equal("00.00", em.reloj.text);

        World.NoErrors(World.Run("click EntrenosManager.Empezar"));
        Assert.Equal("3", em.cuentaAtras.text);
        World.Run("seconds 1");
        Assert.Equal("2", em.cuentaAtras.text);
        World.Run("seconds 1");
        Assert.Equal("1", em.cuentaAtras.text);
        Assert.False(em.botonTapTap.activeInHierarchy);
        Assert.Equal("00.00", em.reloj.text);
        World.Run("seconds 1");
        Assert.Equal(Texto("Entrenos.Ya"), em.cuentaAtras.text);
        Assert.True(em.botonTapTap.activeInHierarchy);
        Assert.True(em.start);
        World.Run("seconds 1");
        Assert.False(em.cuentaAtras.gameObject.activeInHierarchy);

        Rigidbody cuerpo = em.player.GetComponent<Rigidbody>();
        Assert.Equal(0f, cuerpo.velocity.z);   // no tap, no run
        Correr(em);
        Assert.False(em.start);
        Assert.False(em.botonTapTap.activeInHierarchy);
        Assert.Equal(Vector3.zero, cuerpo.velocity);
        Assert.True(em.player.transform.position.z > 29f);
        string final = em.reloj.text;
        Assert.Equal(em.tiempo.ToString("##.00"), final);
        Assert.True(em.tiempo > 4f && em.tiempo < 10f);
        World.Run("seconds 2");
        Assert.Equal(final, em.reloj.text);
    }

    [Fact]
    public void EndOfSession_TheRaisedStatIsShownSavedAndInThePlayerPanel()
    {
        EntrenosManager em = Entrenamiento(3);
        World.NoErrors(World.Run("click EntrenosManager.Empezar", "seconds 3"));
        Correr(em);
        int ganancia = Datos.Resistencia - 30;
        Assert.InRange(ganancia, 1, 5);
        PanelFinEntrenamiento fin = em.fin;
        Assert.Equal(Texto("Entrenos.Titulo3"), fin.titulo.text);
        Assert.Equal(em.reloj.text, fin.resultado.text);
        Assert.Equal(Texto("Player.Stats.Resistencia") + " " + Datos.Resistencia, fin.estadistica.text);
        Assert.Equal("+" + ganancia, fin.mejora.text);

        World.NoErrors(World.Run("click EntrenosManager.BotonFin"));
        for (int i = 0; i < 900 && EngineHost.ActiveSceneIndex != 2; i++)
            EngineHost.Frame();
        Assert.Equal(2, EngineHost.ActiveSceneIndex);
        World.NoErrors(World.Run("frames 5", "click MainMenuManager.Show 1", "seconds 2"));
        Assert.Equal((30 + ganancia).ToString(), World.Find<PanelJugador>().numRes.text);
        Assert.False(GM.entrResistencia);

        World.Restart(0);
        Assert.Equal(30 + ganancia, Datos.Resistencia);
    }

    // ------------------------------------------------------------------ the rules

    [Fact]
    public void ShotParameters_ComeFromTheStatsAndTheKeeperFromTheDivision()
    {
        // Potencia 30 and Precision 30: fuerza 60 (15 m/s) and an aim error of up to 7 degrees.
        EntrenosManager em = Entrenamiento(1);
        Assert.Equal(60f, em.pelota.fuerza);
        Assert.Equal(7f, em.pelota.rangoPrecision);
        World.NoErrors(World.Run("click EntrenosManager.Empezar", "frames 2"));
        Rigidbody balon = em.pelota.GetComponent<Rigidbody>();
        float primero = float.NaN;
        bool distintos = false;
        for (int i = 0; i < 5; i++)
        {
            World.NoErrors(World.Run("swipe 540 400 740 1200"));   // 14 degrees
            Vector3 v = balon.velocity;
            float angulo = Mathf.Atan2(v.x, v.z) * Mathf.Rad2Deg;
            Assert.InRange(angulo, 14.04f - 7.01f, 14.04f + 7.01f);
            if (float.IsNaN(primero)) primero = angulo;
            else if (Math.Abs(angulo - primero) > 0.01f) distintos = true;
            World.Run("seconds 2.5");
        }
        Assert.True(distintos);

        // Potencia 100 and Precision 1, a first-division club: fuerza 130, error up to 10, the best keeper.
        Datos.Potencia = 100;
        Datos.Precision = 1;
        GM.ligaJugador[Datos.Team - 1].Division = 1;
        World.NoErrors(World.Run("scene 5", "frames 2", "click EntrenosManager.Empezar"));
        em = World.Find<EntrenosManager>();
        Assert.Equal(130f, em.pelota.fuerza);
        Assert.Equal(10f, em.pelota.rangoPrecision);
        Assert.Equal(2, World.Find<GoalKeeperLevel>().level);
    }

    [Fact]
    public void Gain_IsTheDrillScorePaidOnceCappedAt100AndSaved()
    {
        Career.Create();
        PanelFinEntrenamiento fin;

        // Power: 2 goals give 2.
        GM.entrPotencia = true;
        World.NoErrors(World.Run("scene 5", "frames 2"));
        World.Find<EntrenosManager>().goles = 2;
        fin = World.Find<PanelFinEntrenamiento>();
        fin.Show();
        Assert.Equal(32, Datos.Potencia);
        Assert.Equal("+2", fin.mejora.text);
        GM.entrPotencia = false;

        // Precision: 3 passes give 3, but never above 100.
        Datos.Precision = 98;
        GM.entrPrecision = true;
        World.NoErrors(World.Run("scene 5", "frames 2"));
        World.Find<EntrenosManager>().pases = 3;
        fin = World.Find<PanelFinEntrenamiento>();
        fin.Show();
        Assert.Equal(100, Datos.Precision);
        Assert.Equal("+2", fin.mejora.text);
        GM.entrPrecision = false;

        // Sprint: up to 6 s scores 5, one point less for each second more, never below 0.
        GM.entrResistencia = true;
        float[] tiempos = { 5.2f, 6.5f, 8.9f, 12f };
        int[] esperado = { 35, 39, 41, 41 };
        for (int i = 0; i < tiempos.Length; i++)
        {
            World.NoErrors(World.Run("scene 5", "frames 2"));
            World.Find<EntrenosManager>().tiempo = tiempos[i];
            World.Find<PanelFinEntrenamiento>().Show();
            Assert.Equal(esperado[i], Datos.Resistencia);
        }

        // Each Show saved: a restart reads the raised stats back.
        World.Restart(0);
        Assert.Equal(32, Datos.Potencia);
        Assert.Equal(100, Datos.Precision);
        Assert.Equal(41, Datos.Resistencia);
    }
}
