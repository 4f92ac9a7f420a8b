// Stand-in for the season panels of the main-menu scene file (build index 2): the league table,
// fixtures, pre-match, event, post-match, newspaper, transfer market, offer and transfer pop-ups
// and the end-of-season panel, with the serialized values their scripts read. Every other field
// left null is filled by SceneKit.Fill (the scene's component of a project type, a blank
// placeholder otherwise).
using UnityEngine;
using UnityEngine.UI;

public static class SeasonPanels
{
    public static void Build(GameObject canvas)
    {
        // League table (MainMenuManager.menuLiga, FinLiga.panelClasifica).
        GameObject tablaGo = SceneKit.Obj("PanelClasificacion", canvas, false);
        PanelClasificacion tabla = SceneKit.Add<PanelClasificacion>(tablaGo);
        tabla.nombres = new Text[16]; tabla.puntos = new Text[16]; tabla.pt = new Text[16];
        tabla.pg = new Text[16]; tabla.pe = new Text[16]; tabla.pp = new Text[16];
        tabla.star = new GameObject[16]; tabla.ocupado = new bool[16];
        for (int r = 0; r < 16; r++)
        {
            GameObject fila = SceneKit.Obj("Fila" + (r + 1), tablaGo);
            tabla.nombres[r] = SceneKit.Comp<Text>("Nombre", fila);
            tabla.puntos[r] = SceneKit.Comp<Text>("Puntos", fila);
            tabla.pt[r] = SceneKit.Comp<Text>("PJ", fila);
            tabla.pg[r] = SceneKit.Comp<Text>("PG", fila);
            tabla.pe[r] = SceneKit.Comp<Text>("PE", fila);
            tabla.pp[r] = SceneKit.Comp<Text>("PP", fila);
            tabla.star[r] = SceneKit.Obj("Star", fila, false);
        }
        tabla.flechitasL = new Image[4]; tabla.flechitasR = new Image[4];
        for (int i = 0; i < 4; i++)
        {
            tabla.flechitasL[i] = SceneKit.Comp<Image>("FlechitaL" + (i + 1), tablaGo);
            tabla.flechitasR[i] = SceneKit.Comp<Image>("FlechitaR" + (i + 1), tablaGo);
        }
        // The entry slide falls from 1200 to 0, then the next-match panel and the bars start.
        tabla.show = AnimationCurve.Linear(0f, 1200f, 1f, 0f);
        tabla.showSpeed = 3f;
        tabla.posCamisteas = AnimationCurve.Linear(0f, -600f, 1f, 0f);
        tabla.speedanimCamisetas = 3f;
        tabla.flechasSpeed = 2f;
        tabla.orange = new Color(1f, 0.55f, 0f);
        tabla.lila = new Color(0.6f, 0.4f, 0.8f);

        // Fixtures (MainMenuManager.menuPartidos). The slide rises from below 0 to 0.
        GameObject partidosGo = SceneKit.Obj("PanelPartidos", canvas, false);
        PanelPartidos partidos = SceneKit.Add<PanelPartidos>(partidosGo);
        partidos.show = AnimationCurve.Linear(0f, -1200f, 1f, 0f);
        partidos.showSpeed = 3f;
        partidos.De0A1 = AnimationCurve.Linear(0f, 0f, 1f, 1f);
        partidos.animCamisetas = AnimationCurve.Linear(0f, -600f, 1f, 0f);
        partidos.camisetasSpeed = 3f;

        // Pre-match (PanelPartidos.previo), a sibling so it stays up when the fixtures close.
        GameObject previoGo = SceneKit.Obj("PanelPrePartido", canvas, false);
        PanelPrePartido previo = SceneKit.Add<PanelPrePartido>(previoGo);
        // Order used by MeterBanderas: Alemania, Francia, Inglaterra, España, Italia.
        previo.banderas = SceneKit.Sprites("Banderas/", "Alemania", "Francia", "Inglaterra", "España", "Italia");
        previo.rival = new GameObject[] { SceneKit.Obj("rival", previoGo, false) };
        previo.cuerpoPrefab = Resources.Load<GameObject>("futbolista_rigged");

        // Event before a match (MainMenuManager.panelEventos).
        GameObject eventosGo = SceneKit.Obj("EventosJuego", canvas, false);
        EventosJuego eventos = SceneKit.Add<EventosJuego>(eventosGo);
        eventos.dinero = 100;

        // Post-match panel (MainMenuManager.menuPostPratido) and the newspaper it opens.
        SceneKit.Comp<PanelPostPartido>("PanelPostPartido", canvas, false);
        GameObject periodicoGo = SceneKit.Obj("PanelPeriodico", canvas, false);
        PanelPeriodico periodico = SceneKit.Add<PanelPeriodico>(periodicoGo);
        periodico.imagenesJugador = Sprites("Periodico/Jugador", 4);
        periodico.imagenesAficion = Sprites("Periodico/Aficion", 2);
        // The paper slides in from 1500 to 0, where the entry loop ends.
        periodico.animPos = AnimationCurve.Linear(0f, 1500f, 1f, 0f);
        periodico.animScale = AnimationCurve.Linear(0f, 0.2f, 1f, 1f);
        periodico.animRot = AnimationCurve.Linear(0f, 720f, 1f, 0f);
        periodico.posSpeed = 2f;

        // Transfer market, its badges under PanelBotones (PanelFichajes.DarleAlEscudo).
        GameObject fichajesGo = SceneKit.Obj("PanelFichajes", canvas, false);
        PanelFichajes fichajes = SceneKit.Add<PanelFichajes>(fichajesGo);
        MenuScene.Escudos(fichajesGo, "ButtonAlemania", "ButtonFrancia", "ButtonInglaterra", "ButtonItalia", "ButtonEspaña");
        fichajes.movSpeed = 3f; fichajes.scaleSpeed = 3f; fichajes.speedBrillo = 2f;
        fichajes.escudoEscala = AnimationCurve.Linear(0f, 1f, 1f, 1.5f);
        fichajes.escudoRot = AnimationCurve.Linear(0f, 0f, 1f, 360f);
        fichajes.oscurecer = AnimationCurve.Linear(0f, 0f, 1f, 0.8f);
        fichajes.animOk = AnimationCurve.Linear(0f, -1200f, 1f, -710f);

        // Transfer pop-up, a sibling so it stays up when the market or the end panel closes.
        SceneKit.Comp<PopUptraspasos>("PopUptraspasos", canvas, false);

        // Limited offer pop-up and the particle object it looks up by name.
        SceneKit.Comp<PopUpOferta>("PopUpOferta", canvas, false);
        SceneKit.Comp<ParticleSystem>("VFXPopUp", canvas);

        // End of season: three screens, the offers screen holding the badges FinLiga finds by path.
        GameObject finGo = SceneKit.Obj("FinLiga", canvas, false);
        FinLiga fin = SceneKit.Add<FinLiga>(finGo);
        fin.pantallaFinLiga = SceneKit.Obj("PantallaFinLiga", finGo);
        fin.pantallaDeAscensos = SceneKit.Obj("PantallaDeAscensos", finGo, false);
        fin.pantallaFichajes = SceneKit.Obj("PanelFichajes", finGo, false);
        GameObject[] botonesFin = MenuScene.Escudos(fin.pantallaFichajes, "ButtonContinuar", "ButtonAlemania", "ButtonFrancia", "ButtonInglaterra", "ButtonItalia", "ButtonEspana");
        GameObject imagenContinuar = SceneKit.Obj("Image (1)", botonesFin[0]);
        SceneKit.Add<Image>(imagenContinuar);
        SceneKit.Comp<Text>("Text", imagenContinuar);
        fin.girogiro = SceneKit.Comp<Image>("girogiro", fin.pantallaFinLiga, false);
        fin.posCopa = SceneKit.Obj("posCopa", fin.pantallaFinLiga).transform;
        fin.panelClasifica = tablaGo;
        // Order used by OfertasFinTemporada: Alemania, Francia, Inglaterra, Italia, España.
        fin.paises = SceneKit.Sprites("Banderas/", "Alemania", "Francia", "Inglaterra", "Italia", "España");
        fin.colores = new Color[] { new Color(0f, 0.2f, 0.6f), new Color(0.8f, 0.1f, 0.1f), new Color(0f, 0.5f, 0.2f) };
        fin.bronce = new Color(0.8f, 0.5f, 0.2f);
        fin.movSpeed = 3f; fin.scaleSpeed = 3f; fin.speedBrillo = 2f;
        fin.escudoEscala = AnimationCurve.Linear(0f, 1f, 1f, 1.5f);
        fin.escudoRot = AnimationCurve.Linear(0f, 0f, 1f, 360f);
        fin.oscurecer = AnimationCurve.Linear(0f, 0f, 1f, 0.8f);
        fin.animOk = AnimationCurve.Linear(0f, -1200f, 1f, -710f);
    }

    static Sprite[] Sprites(string path, int n)
    {
        Sprite[] s = new Sprite[n];
        for (int i = 0; i < n; i++) s[i] = Resources.Load<Sprite>(path + i);
        return s;
    }
}
