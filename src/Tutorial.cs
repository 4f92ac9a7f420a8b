/*
 * Runs a four-step tutorial overlay for a match. Show resets it to step one, and each BotonPaso
 * handler hides the current panel, shows the next one, and starts or stops looping coroutine
 * animations of a finger and arrows driven by AnimationCurves. Step two shows a panning finger and
 * two staggered pairs of arrows. Step three stops those and shows a kicking finger. BotonPaso3 and
 * BotonPaso4 each enable the kick gesture on the scene object named ShootGestureListener, and
 * FinishTutorial records the tutorial as done in persistent data and hides the overlay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Tutorial : MonoBehaviour {
    public AnimationCurve dedoPan;

    public AnimationCurve dedoShootX;
    public AnimationCurve dedoShootY;

    public AnimationCurve animFlechaMovL;
    public AnimationCurve animFlechaMovR;
    public AnimationCurve animFlechaColor;
    public AnimationCurve animFlechaScale;

    /// <summary>
    /// Scales Time.deltaTime in every arrow coroutine, so one arrow cycle (time 0 to 1) lasts about
    /// 1/speedMovFelcha seconds; for example, 2 gives half a second.
    /// </summary>
    public float speedMovFelcha;
    /// <summary>
    /// Seconds between starting the first and second arrow on each side, so the two arrows of a
    /// pair run out of phase.
    /// </summary>
    public float tiempoEntreFlechas;
    /// <summary>
    /// Rate at which AnimacionPan moves along dedoPan; dedoSpeed does the same for the two shoot
    /// curves.
    /// </summary>
    public float panSpeed;
    public float dedoSpeed;

    public GameObject dedo1;
    public GameObject dedo2;

    // flechas animadas
    public Image flechaL1;
    public Image flechaL2;
    public Image flechaR1;
    public Image flechaR2;

    public GameObject paso1;
    public GameObject paso2;
    public GameObject paso3;
    public GameObject paso4;

    /// <summary>
    /// Within this class it is only ever set to false, in Show and FinishTutorial.
    /// </summary>
    public bool chutePrueba;

    int index;

    /// <summary>
    /// Shows only step one with both fingers hidden, and reports the tutorial start to analytics;
    /// no animation runs until BotonPaso1.
    /// </summary>
    public void Show()
    {
        gameObject.SetActive(true);
        paso1.SetActive(true);
        paso2.SetActive(false);
        paso3.SetActive(false);
        paso4.SetActive(false);
        dedo1.SetActive(false);
        dedo2.SetActive(false);
        chutePrueba = false;
        Singleton<GameManager>.Instance.AnalyticsInicioTutoPartido();
    }

    public void BotonPaso1()
    {
        paso1.SetActive(false);
        paso2.SetActive(true);
        // The pan finger must be active before its animation starts moving its RectTransform.
        dedo1.SetActive(true);
        AnimationPanShow();
    }

    public void BotonPaso2()
    {
        paso2.SetActive(false);
        dedo1.SetActive(false);
        // The pan and arrow coroutines restart themselves endlessly, so they must be stopped here
        // before the shoot animation starts; this stops every coroutine on this behaviour.
        StopAllCoroutines();
        paso3.SetActive(true);
        dedo2.SetActive(true);
        AnimationShootShow();
        // Moving one place earlier among siblings lets the sibling that was just before this
        // overlay draw over it, because later siblings render on top in Unity UI; each call moves
        // it one more place.
        index = gameObject.transform.GetSiblingIndex();
        index--;
        gameObject.transform.SetSiblingIndex(index);
    }

    IEnumerator Paso3()
    {
        paso3.SetActive(false);
        StopAllCoroutines();
        paso4.SetActive(true);
        yield return null;
    }

    /// <summary>
    /// Stopping all coroutines ends the looping shoot-finger animation. GameObject.Find needs an
    /// active object named exactly ShootGestureListener in the scene.
    /// </summary>
    public void BotonPaso3()
    {
        paso3.SetActive(false);
        StopAllCoroutines();
        ShootGestureListener Listener = GameObject.Find("ShootGestureListener").GetComponent<ShootGestureListener>();
        Listener.EnableKickGesture();
        paso4.SetActive(true);
    }

    /// <summary>
    /// Enables the kick gesture again, then finishes the tutorial through a coroutine.
    /// </summary>
    public void BotonPaso4()
    {
        paso4.SetActive(false);
        ShootGestureListener Listener = GameObject.Find("ShootGestureListener").GetComponent<ShootGestureListener>();
        Listener.EnableKickGesture();
        StartCoroutine(FinishTutorial());
    }

    IEnumerator FinishTutorial()
    {
        // Waits until the end of the current frame before saving the flag and deactivating this
        // object, which also stops its coroutines.
        yield return new WaitForEndOfFrame();
        Singleton<GameManager>.Instance.GamePersistentData.Tutorial = true;
        chutePrueba = false;
        gameObject.SetActive(false);
    }

    // Empieza la animación
    void AnimationPanShow()
    {
        // All three loops run at the same time and keep restarting until BotonPaso2 calls
        // StopAllCoroutines.
        StartCoroutine(AnimacionPan());
        StartCoroutine(animacionFlechasR());
        StartCoroutine(animacionFlechasL());
    }

    /// <summary>
    /// Moves the finger along x at a fixed y of 400. It advances time through dedoPan until the
    /// value reaches 350, pauses half a second, then runs time backward until the value drops to
    /// -350. The curve must reach both values, or that loop never ends.
    /// </summary>
    IEnumerator AnimacionPan()
    {
        float currentTime = 0.0f;

        float curveAmount = dedoPan.Evaluate(currentTime);
        while (curveAmount < 350)
        {
            // With panSpeed 0.5 at 60 frames per second, time advances about 0.0083 per frame.
            currentTime += Time.deltaTime * panSpeed;
            curveAmount = dedoPan.Evaluate(currentTime);
            dedo1.GetComponent<RectTransform>().localPosition = new Vector3(curveAmount, 400, 0);
            yield return null;
        }

        yield return new WaitForSeconds(0.5f);

        while (curveAmount > -350)
        {
            currentTime -= Time.deltaTime * panSpeed;
            curveAmount = dedoPan.Evaluate(currentTime);
            dedo1.GetComponent<RectTransform>().localPosition = new Vector3(curveAmount, 400, 0);
            yield return null;
        }

        yield return new WaitForSeconds(0.5f);

        // A new coroutine starts again from time 0 instead of looping inside this one.
        StartCoroutine(AnimacionPan());
    }

    // Animación de las flechas izquierdas
    IEnumerator animacionFlechasL()
    {
        // Both left arrows use the same curves, and the second starts tiempoEntreFlechas seconds
        // later.
        StartCoroutine(animacionFlechaL1());
        yield return new WaitForSeconds(tiempoEntreFlechas);
        StartCoroutine(animacionFlechaL2());
    }

    /// <summary>
    /// Each frame it advances time and samples three curves: x position with y fixed at 800, alpha,
    /// and uniform scale. Once time passes 1 it starts a fresh copy of itself, so the cycle repeats
    /// until coroutines are stopped.
    /// </summary>
    IEnumerator animacionFlechaL1()
    {
        float currentTime = 0.0f;
        float curveAmountMov = animFlechaMovL.Evaluate(currentTime);
        float curveAmountColor = animFlechaColor.Evaluate(currentTime);
        float curveAmountScale = animFlechaScale.Evaluate(currentTime);

        // Image.color is a struct, so a copy keeps the arrow's own RGB; only alpha is changed, and
        // the copy is assigned back each frame.
        var colorNew = flechaL1.color;
        colorNew.a = curveAmountColor;

        while (currentTime < 1)
        {
            currentTime += Time.deltaTime * speedMovFelcha;
            curveAmountMov = animFlechaMovL.Evaluate(currentTime);
            curveAmountColor = animFlechaColor.Evaluate(currentTime);
            curveAmountScale = animFlechaScale.Evaluate(currentTime);

            flechaL1.rectTransform.localPosition = new Vector2(curveAmountMov, 800);
            colorNew.a = curveAmountColor;
            flechaL1.color = colorNew;
            flechaL1.rectTransform.localScale = new Vector3(curveAmountScale, curveAmountScale, curveAmountScale);
            yield return null;
        }
        StartCoroutine(animacionFlechaL1());
    }

    /// <summary>
    /// Same cycle as animacionFlechaL1, applied to the second left arrow.
    /// </summary>
    IEnumerator animacionFlechaL2()
    {
        float currentTime = 0.0f;
        float curveAmountMov = animFlechaMovL.Evaluate(currentTime);
        float curveAmountColor = animFlechaColor.Evaluate(currentTime);
        float curveAmountScale = animFlechaScale.Evaluate(currentTime);

        var colorNew = flechaL2.color;
        colorNew.a = curveAmountColor;

        while (currentTime < 1)
        {
            currentTime += Time.deltaTime * speedMovFelcha;
            curveAmountMov = animFlechaMovL.Evaluate(currentTime);
            curveAmountColor = animFlechaColor.Evaluate(currentTime);
            curveAmountScale = animFlechaScale.Evaluate(currentTime);

            flechaL2.rectTransform.localPosition = new Vector2(curveAmountMov, 800);
            colorNew.a = curveAmountColor;
            flechaL2.color = colorNew;
            flechaL2.rectTransform.localScale = new Vector3(curveAmountScale, curveAmountScale, curveAmountScale);
            yield return null;
        }
        StartCoroutine(animacionFlechaL2());
    }

    // Animación de las flechas derechas
    IEnumerator animacionFlechasR()
    {
        // Same staggering as the left pair, using the right-hand movement curve.
        StartCoroutine(animacionFlechaR1());
        yield return new WaitForSeconds(tiempoEntreFlechas);
        StartCoroutine(animacionFlechaR2());
    }

    /// <summary>
    /// Same as the left arrows, but x comes from animFlechaMovR.
    /// </summary>
    IEnumerator animacionFlechaR1()
    {
        float currentTime = 0.0f;
        float curveAmountMov = animFlechaMovR.Evaluate(currentTime);
        float curveAmountColor = animFlechaColor.Evaluate(currentTime);
        float curveAmountScale = animFlechaScale.Evaluate(currentTime);

        var colorNew = flechaR1.color;
        colorNew.a = curveAmountColor;

        while (currentTime < 1)
        {
            currentTime += Time.deltaTime * speedMovFelcha;
            curveAmountMov = animFlechaMovR.Evaluate(currentTime);
            curveAmountColor = animFlechaColor.Evaluate(currentTime);
            curveAmountScale = animFlechaScale.Evaluate(currentTime);

            flechaR1.rectTransform.localPosition = new Vector2(curveAmountMov, 800);
            colorNew.a = curveAmountColor;
            flechaR1.color = colorNew;
            flechaR1.rectTransform.localScale = new Vector3(curveAmountScale, curveAmountScale, curveAmountScale);
            yield return null;
        }
        StartCoroutine(animacionFlechaR1());
    }

    /// <summary>
    /// Same cycle as animacionFlechaR1, applied to the second right arrow.
    /// </summary>
    IEnumerator animacionFlechaR2()
    {
        float currentTime = 0.0f;
        float curveAmountMov = animFlechaMovR.Evaluate(currentTime);
        float curveAmountColor = animFlechaColor.Evaluate(currentTime);
        float curveAmountScale = animFlechaScale.Evaluate(currentTime);

        var colorNew = flechaR2.color;
        colorNew.a = curveAmountColor;

        while (currentTime < 1)
        {
            currentTime += Time.deltaTime * speedMovFelcha;
            curveAmountMov = animFlechaMovR.Evaluate(currentTime);
            curveAmountColor = animFlechaColor.Evaluate(currentTime);
            curveAmountScale = animFlechaScale.Evaluate(currentTime);

            flechaR2.rectTransform.localPosition = new Vector2(curveAmountMov, 800);
            colorNew.a = curveAmountColor;
            flechaR2.color = colorNew;
            flechaR2.rectTransform.localScale = new Vector3(curveAmountScale, curveAmountScale, curveAmountScale);
            yield return null;
        }
        StartCoroutine(animacionFlechaR2());
    }

    /// <summary>
    /// Animación del dedo que chuta.
    /// </summary>
    void AnimationShootShow()
    {
        StartCoroutine(AnimacionShoot());
    }

    /// <summary>
    /// After half a second, moves the finger along dedoShootX and dedoShootY until y reaches 500,
    /// waits, then replays the curves with x negated to mirror the swipe, and restarts itself.
    /// dedoShootY must reach 500 or a pass never ends.
    /// </summary>
    IEnumerator AnimacionShoot()
    {
        yield return new WaitForSeconds(0.5f);

        float currentTime = 0.0f;

        float curveAmountY = dedoShootY.Evaluate(currentTime);
        float curveAmountX = dedoShootX.Evaluate(currentTime);
        while (curveAmountY < 500)
        {
            currentTime += Time.deltaTime * dedoSpeed;
            curveAmountY = dedoShootY.Evaluate(currentTime);
            curveAmountX = dedoShootX.Evaluate(currentTime);
            dedo2.GetComponent<RectTransform>().localPosition = new Vector3(curveAmountX, curveAmountY, 0);
            yield return null;
        }

        yield return new WaitForSeconds(0.5f);
        currentTime = 0.0f;
        curveAmountY = dedoShootY.Evaluate(currentTime);
        curveAmountX = dedoShootX.Evaluate(currentTime);

        while (curveAmountY < 500)
        {
            currentTime += Time.deltaTime * dedoSpeed;
            curveAmountY = dedoShootY.Evaluate(currentTime);
            curveAmountX = dedoShootX.Evaluate(currentTime);
            // Negating x mirrors the path; a curve value of 120 places the finger at -120.
            dedo2.GetComponent<RectTransform>().localPosition = new Vector3((curveAmountX * (-1)), curveAmountY, 0);
            yield return null;
        }

        StartCoroutine(AnimacionShoot());
    }

    void OnApplicationQuit() {
        // The abandonment is reported only when the overlay is still active in the hierarchy at
        // quit, meaning the tutorial was not finished.
        if (gameObject.activeInHierarchy)
            Singleton<GameManager>.Instance.AnalyticsTutoPartidoDejado();
    }
}
