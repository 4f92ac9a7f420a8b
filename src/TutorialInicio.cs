/*
 * Runs the opening coach tutorial as a small state machine on fase. Show sets fase 0 and fills the
 * coach message with localized text built from the player's name and team. Each TouchScreen call
 * acts on fase: at 0 it shows the second message, at 1 it switches to panel2 and starts the
 * pointing arrows, and at 2 it hides the start panel and shows the blocking panel. BotonBola
 * brings back panel1 with a further message and moves fase to 2. The arrow coroutines restart
 * themselves and never stop on their own.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TutorialInicio : MonoBehaviour {

    // tutorial
    public GameObject panel1;
    public GameObject panel2;

    public Text mensajeEntrenador;
    public GameObject panelBloqueo;

    // flechas animadas
    public Image flecha1;
    public Image flecha2;

    public AnimationCurve animFlechaMov;
    public AnimationCurve animFlechaColor;
    public AnimationCurve animTouchScreen;
    public float velAnimacion;
    public float tiempoRetrasoFlecha;

    public GameObject panelinicio;

    /// <summary>
    /// Takes values 0, 1 and 2. Phase 1 stays until BotonBola sets 2, and TouchScreen changes
    /// nothing at 2.
    /// </summary>
    private int fase;

    public void Show()
    {
        gameObject.SetActive(true);
        fase = 0;
        // Team is 1-based: Team 3 reads ligaJugador[2]. The name and team name become format
        // arguments 0 and 1, and the result is uppercased.
        mensajeEntrenador.text = string.Format(Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Tutorial.Inicio.1"), Singleton<GameManager>.Instance.GamePersistentData.Nombre,
                    Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team - 1].Name).ToUpper();
        Singleton<GameManager>.Instance.AnalyticsInicioTuto();
    }

    public void TouchScreen()
    {
        if (fase == 0)
        {
            mensajeEntrenador.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Tutorial.Inicio.2").ToUpper();
            fase = 1;
        }
        else if (fase == 1)
        {
            panel1.SetActive(false);
            panel2.SetActive(true);
            // fase is not changed here, so the tutorial waits on panel2 until BotonBola is
            // pressed.
            StartCoroutine(animacionFlechas());
        }
        else if (fase == 2)
        {
            panelinicio.SetActive(false);
            panelBloqueo.SetActive(true);
        }
    }

    /// <summary>
    /// Returns to the coach panel with the next message and arms the final TouchScreen phase.
    /// </summary>
    public void BotonBola()
    {
        panel2.SetActive(false);
        panel1.SetActive(true);
        mensajeEntrenador.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Tutorial.Inicio.4").ToUpper();
        fase = 2;
    }

    // animación de las flechas que indican que pincha
    IEnumerator animacionFlechas()
    {
        // The second arrow starts tiempoRetrasoFlecha seconds after the first, so they pulse out
        // of step.
        StartCoroutine(animacionFlecha1());
        yield return new WaitForSeconds(tiempoRetrasoFlecha);
        StartCoroutine(animacionFlecha2());
    }

    /// <summary>
    /// Moves the arrow vertically (x fixed at 0) from animFlechaMov, fades it through
    /// animFlechaColor and scales it through animTouchScreen. The cycle lasts about 1/velAnimacion
    /// seconds and then restarts in a new coroutine.
    /// </summary>
    IEnumerator animacionFlecha1()
    {
        float currentTime = 0f;
        float curveAmountMov = animFlechaMov.Evaluate(currentTime);
        float curveAmountColor = animFlechaColor.Evaluate(currentTime);
        float curveAmountScale = animTouchScreen.Evaluate(currentTime);

        // The color struct is copied so only alpha changes, and it is assigned back each frame.
        var colorNew = flecha1.color;
        colorNew.a = curveAmountColor;

        while (currentTime < 1)
        {
            currentTime += Time.deltaTime * velAnimacion;
            curveAmountMov = animFlechaMov.Evaluate(currentTime);
            curveAmountColor = animFlechaColor.Evaluate(currentTime);
            curveAmountScale = animTouchScreen.Evaluate(currentTime);

            flecha1.rectTransform.localPosition = new Vector2(0, curveAmountMov);
            colorNew.a = curveAmountColor;
            flecha1.color = colorNew;
            flecha1.rectTransform.localScale = new Vector3(curveAmountScale, curveAmountScale, curveAmountScale);
            yield return null;
        }
        StartCoroutine(animacionFlecha1());
    }

    /// <summary>
    /// Same cycle as animacionFlecha1, applied to the second arrow.
    /// </summary>
    IEnumerator animacionFlecha2()
    {
        float currentTime = 0.0f;
        float curveAmountMov = animFlechaMov.Evaluate(currentTime);
        float curveAmountColor = animFlechaColor.Evaluate(currentTime);
        float curveAmountScale = animTouchScreen.Evaluate(currentTime);

        var colorNew = flecha2.color;
        colorNew.a = curveAmountColor;

        while (currentTime < 1)
        {
            currentTime += Time.deltaTime * velAnimacion;
            curveAmountMov = animFlechaMov.Evaluate(currentTime);
            curveAmountColor = animFlechaColor.Evaluate(currentTime);
            curveAmountScale = animTouchScreen.Evaluate(currentTime);

            flecha2.rectTransform.localPosition = new Vector2(0, curveAmountMov);
            colorNew.a = curveAmountColor;
            flecha2.color = colorNew;
            flecha2.rectTransform.localScale = new Vector3(curveAmountScale, curveAmountScale, curveAmountScale);
            yield return null;
        }
        StartCoroutine(animacionFlecha2());
    }

    void Update()
    {

    }

    /// <summary>
    /// Unlike the match tutorial, no check of whether this panel is showing is made before
    /// reporting.
    /// </summary>
    void OnApplicationQuit() {
        Singleton<GameManager>.Instance.AnalyticsTutoDejado();
    }


}
