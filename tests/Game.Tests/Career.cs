// Test helper shared by every part: a saved career made through the new-career job itself.
public static class Career
{
    /// <summary>
    /// From the host's start (a fresh world, build index 0): touch through the loading screen, type the name "ANA"
    /// and shirt number "7", pick the look, take the Spanish offer, walk through the coach tutorial, then load the
    /// menu scene again (index 2) so it opens as an existing, saved career.
    /// </summary>
    public static void Create(int seed = 1)
    {
        World.Start(0, seed);
        World.Run("frames 5", "touch", "frames 15",
            "type PanelInicioJuego.nombre ANA", "click PanelInicioJuego.ButtonOk",
            "type PanelInicioJuego.dorsal 7", "click PanelInicioJuego.ButtonOk",
            "click CreacionPersonaje.ElegirPiel 1", "click CreacionPersonaje.ElegirPelo 2",
            "click CreacionPersonaje.ElegirColor 1", "click CreacionPersonaje.ElegirBotas 0",
            "click CreacionPersonaje.Aceptar",
            "click PanelInicioJuego.DarleAlEscudo ButtonEspaña", "seconds 1",
            "click PanelInicioJuego.BotonOK", "seconds 2",
            "click TutorialInicio.TouchScreen", "click TutorialInicio.TouchScreen",
            "click TutorialInicio.BotonBola", "click TutorialInicio.TouchScreen",
            "scene 2", "frames 30");
    }
}
