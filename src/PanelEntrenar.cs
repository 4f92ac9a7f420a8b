/*
 * Runs a training menu panel whose state lives on the GameManager singleton. Show turns the panel
 * on and starts coroutines that together slide the panel in, fade the background, fill three stat
 * bars and slide two buttons. Update copies the three persistent stats into text labels every
 * frame. Entreno spends one stamina point on the chosen stat, raises the shared training counter,
 * calls CargarEntreno and hides this panel and the main menu play button. Once the counter reaches
 * 3, Entreno opens panelNoMas instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PanelEntrenar : MonoBehaviour
{
    public Text potencia, precision, resistencia;
    public Image potenciaBar, precisionBar, resistenciaBar;
    public GameObject panelNoMas;
    public PanelNoEnergia panelNoEnergia;

    /// <summary>
    /// The panel's X offset over time; AnimacionPanel reads it only while it returns negative
    /// values.
    /// </summary>
    public AnimationCurve show;
    /// <summary>
    /// The curve is read on a 0–100 scale. The bar coroutines divide it by 100 to get a fill
    /// amount, and AnimacionFondo scales it by 0.01 to get an alpha.
    /// </summary>
    public AnimationCurve stats;
    public float showSpeed;
    public ShineAnim [] shine;
    public Image fondo;

    [Header("Botones Entrenamiento")]
    public GameObject botonPotencia;
    public GameObject botonPrecision;
    public AnimationCurve animBotonPre;
    public GameObject botonResistencia;
    public AnimationCurve animBotonRes;



    /// <summary>
    /// The object is activated first because Unity cannot start coroutines on an inactive
    /// GameObject.
    /// </summary>
    public void Show()
    {
        gameObject.SetActive(true);
        AnimationShow();
        GameManager.Instance.AnalyticsEntreno();
    }

    void Start()
    {
        
    }

    void Update()
    {
        // The labels are refreshed every frame, so they follow stat changes made anywhere without
        // needing a notification.
        potencia.text = GameManager.Instance.GamePersistentData.Potencia.ToString();
        precision.text = GameManager.Instance.GamePersistentData.Precision.ToString();
        resistencia.text = GameManager.Instance.GamePersistentData.Resistencia.ToString();
    }

    /// <summary>
    /// A tipo of 1, 2 or 3 trains potencia, precision or resistencia. Any other value only plays
    /// the button sound. The limit is checked before stamina, so at the limit no stamina is spent.
    /// </summary>
    public void Entreno(int tipo)
    {
        if (AudioManager.Instance.effectBoton != null)
        {
            AudioManager.Instance.PlaySoundEffect(AudioManager.Instance.effectBoton);
        }

        // For example, with a limiteEntreno of 2 a training still runs and the counter becomes 3,
        // so the next call shows panelNoMas.
        if(GameManager.Instance.limiteEntreno >= 3)
        {
            panelNoMas.SetActive(true);
        }
        else
        {
            switch (tipo)
            {
                case 1:
                    // Without at least one stamina point the energy panel opens, and the counter
                    // and flags stay unchanged.
                    if (GameManager.Instance.GamePersistentData.Stamina < 1)
                    {
                        panelNoEnergia.Show();
                    }
                    else
                    {
                        GameManager.Instance.RestarEnergia(1);
                        // The stat flag is set before CargarEntreno is called.
                        GameManager.Instance.entrPotencia = true;
                        GameManager.Instance.limiteEntreno++;
                        GameManager.Instance.CargarEntreno();
                        gameObject.SetActive(false);
                        // This looks up an active object named PanelPrincipal by name. That object
                        // must carry a MainMenuManager.
                        GameObject.Find("PanelPrincipal").GetComponent<MainMenuManager>().botonPlay.SetActive(false);
                        GameManager.Instance.AnalyticsEntrenarPotencia();
                    }
                    break;

                case 2:
                    if (GameManager.Instance.GamePersistentData.Stamina < 1)
                    {
                        panelNoEnergia.Show();
                    }
                    else
                    {
                        GameManager.Instance.RestarEnergia(1);
                        GameManager.Instance.entrPrecision = true;
                        GameManager.Instance.limiteEntreno++;
                        GameManager.Instance.CargarEntreno();
                        gameObject.SetActive(false);
                        GameObject.Find("PanelPrincipal").GetComponent<MainMenuManager>().botonPlay.SetActive(false);
                        GameManager.Instance.AnalyticsEntrenarPrecision();
                    }
                    break;

                case 3:
                    if (GameManager.Instance.GamePersistentData.Stamina < 1)
                    {
                        panelNoEnergia.Show();
                    }
                    else
                    {
                        GameManager.Instance.RestarEnergia(1);
                        GameManager.Instance.entrResistencia = true;
                        GameManager.Instance.limiteEntreno++;
                        GameManager.Instance.CargarEntreno();
                        gameObject.SetActive(false);
                        GameObject.Find("PanelPrincipal").GetComponent<MainMenuManager>().botonPlay.SetActive(false);
                        GameManager.Instance.AnalyticsEntrenarResistencia();
                    }
                    break;
            }
        }
    }

    public void CloseNoMasEntrenos()
    {
        if (AudioManager.Instance.effectBoton != null)
        {
            AudioManager.Instance.PlaySoundEffect(AudioManager.Instance.effectBoton);
        }

        panelNoMas.SetActive(false);
    }

    /// <summary>
    /// Every coroutine starts in the same frame and runs in parallel, each keeping its own clock
    /// scaled by showSpeed.
    /// </summary>
    void AnimationShow()
    {
        StartCoroutine(AnimacionPanel());
        StartCoroutine(AnimacionFondo());
        StartCoroutine(AnimacionPotencia());
        StartCoroutine(AnimacionPreci());
        StartCoroutine(AnimacionResis());

        StartCoroutine(DelayBotonPrecision());
        StartCoroutine(DelayBotonResistencia());
    }

    IEnumerator DelayBotonPrecision()
    {
        float currentTime = 0.0f;
        float curveAmount = animBotonPre.Evaluate(currentTime);


        // Time advances by showSpeed per second until it reaches 2. With a showSpeed of 2, the
        // slide lasts about one second.
        while (currentTime < 2)
        {
            currentTime += Time.deltaTime * (showSpeed * 1);
            curveAmount = animBotonPre.Evaluate(currentTime);
            // Only X comes from the curve, while Y is pinned at 0. The Resistencia button is
            // pinned at -328 instead.
            botonPrecision.GetComponent<RectTransform>().localPosition = new Vector3(curveAmount,0,0);

            yield return null;
        }
        
    }

    IEnumerator DelayBotonResistencia()
    {
        float currentTime = 0.0f;
        float curveAmount = animBotonRes.Evaluate(currentTime);


        while (currentTime < 2)
        {
            currentTime += Time.deltaTime * (showSpeed * 1);
            curveAmount = animBotonRes.Evaluate(currentTime);
            botonResistencia.GetComponent<RectTransform>().localPosition = new Vector3(curveAmount,-328,0);

            yield return null;
        }

    }

    IEnumerator AnimacionPanel()
    {
        float currentTime = 0.0f;
        float curveAmount = show.Evaluate(currentTime);

        // The loop runs only while the curve is negative, and it ends on the first frame the curve
        // reaches zero or more. If the curve starts at or above zero, the panel is never moved.
        while (curveAmount < 0)
        {
            currentTime += Time.deltaTime * showSpeed;
            curveAmount = show.Evaluate(currentTime);
            // The current Y position is kept, so only the horizontal slide is animated.
            gameObject.GetComponent<RectTransform>().localPosition = new Vector3(curveAmount, gameObject.transform.localPosition.y, 0);

            yield return null;
        }
    }

    IEnumerator AnimacionFondo()
    {
        float currentTime = 0.0f;
        // For example, a curve value of 50 gives an alpha of 0.5.
        float curveAmount = stats.Evaluate(currentTime) * 0.01f;

        Color white = fondo.color;
        white.a = curveAmount;
        fondo.color = white;

        while (currentTime < 2)
        {
            currentTime += Time.deltaTime * showSpeed;
            curveAmount = stats.Evaluate(currentTime) * 0.01f;

            white = fondo.color;
            white.a = curveAmount;
            fondo.color = white;


            yield return null;
        }

        yield return null;
    }

    IEnumerator AnimacionPotencia()
    {
        float currentTime = 0.0f;
        float curveAmount = stats.Evaluate(currentTime);

        // The loop stops on the first frame the curve reaches the stat. For example, with a
        // Potencia of 40 the bar ends near 0.4, set to the last value evaluated. If the stat is 0
        // or less, the loop does not run and the bar keeps its earlier fill.
        while (curveAmount < GameManager.Instance.GamePersistentData.Potencia)
        {
            currentTime += Time.deltaTime * showSpeed;
            curveAmount = stats.Evaluate(currentTime);
            potenciaBar.GetComponent<Image>().fillAmount = curveAmount / 100;

            yield return null;
        }
    }

    IEnumerator AnimacionPreci()
    {
        float currentTime = 0.0f;
        float curveAmount = stats.Evaluate(currentTime);

        // Precision is re-read on every iteration. It uses the same curve and stop rule as
        // Potencia, and stops the bar at about Precision/100.
        while (curveAmount < GameManager.Instance.GamePersistentData.Precision)
        {
            currentTime += Time.deltaTime * showSpeed;
            curveAmount = stats.Evaluate(currentTime);
            precisionBar.GetComponent<Image>().fillAmount = curveAmount / 100;

            yield return null;
        }
    }

    IEnumerator AnimacionResis()
    {
        float currentTime = 0.0f;
        float curveAmount = stats.Evaluate(currentTime);

        // Resistencia follows the same pattern, and the bar stops at about Resistencia/100 of
        // full.
        while (curveAmount < GameManager.Instance.GamePersistentData.Resistencia)
        {
            currentTime += Time.deltaTime * showSpeed;
            curveAmount = stats.Evaluate(currentTime);
            resistenciaBar.GetComponent<Image>().fillAmount = curveAmount / 100;

            yield return null;
        }
    }

}
