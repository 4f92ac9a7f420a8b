/*
 * Sweeps a shine image across a button at random intervals while the component is enabled.
 * OnEnable starts a wait of minTime to maxTime seconds. After the wait, one coroutine slides the
 * image horizontally and another drives its alpha. The alpha coroutine starts the next wait when
 * it finishes, so the cycle repeats. Disabling the component or calling DesactiveShine stops all
 * coroutines and hides the image by zeroing its alpha.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShineAnim : MonoBehaviour {

    public float animSpeed;
    private Image shine;
    private bool _active;
    public float minTime = 3f;
    public float maxTime = 7f;
    // Use this for initialization
    void Awake()
    {
        shine = GetComponent<Image>();
      
        SwitchShineState();
    }

    /// <summary>
    /// Acts only while active, where it hides the shine; when inactive it does nothing.
    /// </summary>
    public void SwitchShineState()
    {
        if (_active) DesactiveShine();
        else
        {
        }
    }

    public void DesactiveShine()
    {
        StopAllCoroutines();
        Color color = shine.color;
        color.a = 0;
        shine.color = color;
        _active = false;
    }

    void OnEnable()
    {
        _active = true;
        StartCoroutine(HacerBrilloBoton());
    }

    void Update()
    {
        
    }

    private void OnDisable()
    {
        StopAllCoroutines();
        Color color = shine.color;
        color.a = 0;
        shine.color = color;
        _active = false;
    }
    IEnumerator HacerBrilloBoton()
    {
        float tiempo = Random.Range(minTime, maxTime);
        yield return new WaitForSeconds(tiempo);
        StartCoroutine(MovBrilloBotonesMain());
        StartCoroutine(AnimBrilloBotonesMain());       
    }
    IEnumerator MovBrilloBotonesMain()
    {
        Keyframe[] kfx = new Keyframe[2];

        kfx[0].time = 0f;
        kfx[0].value = -1000f;
        kfx[1].time = 1f;
        kfx[1].value = 455f;
        AnimationCurve animposX = new AnimationCurve(kfx);


        float currentTime = 0f;
        float curveAmountX = animposX.Evaluate(currentTime);
        transform.localPosition = new Vector3(curveAmountX, -93, 0);
        while (currentTime < 1f)
        {
            // Time advances by deltaTime × animSpeed, so one sweep lasts 1 / animSpeed seconds
            // (0.5 s at animSpeed 2). Meanwhile x runs from -1000 to 455 at a fixed y of -93.
            currentTime += Time.deltaTime * animSpeed;
            curveAmountX = animposX.Evaluate(currentTime);
            transform.localPosition = new Vector3(curveAmountX, -93, 0);
            yield return null;
        }
    }
    IEnumerator AnimBrilloBotonesMain()
    {            
        Keyframe[] kfb = new Keyframe[3];
        
        // Alpha holds 0.75 for the first three quarters of the sweep, then falls to 0 by its end.
        kfb[0].time = 0f; kfb[0].value = 0.75f;
        kfb[1].time = 0.75f; kfb[1].value = 0.75f;
        kfb[2].time = 1f; kfb[2].value = 0f;
               
        AnimationCurve animBrillito = new AnimationCurve(kfb);

        float currentTime = 0f;
        float curveAmount = animBrillito.Evaluate(currentTime);
        Color actual = shine.color;
        actual.a = curveAmount;
        shine.color = actual;
        while (currentTime < 1f)
        {
            currentTime += Time.deltaTime * animSpeed;
            curveAmount = animBrillito.Evaluate(currentTime);
            actual = shine.color;
            actual.a = curveAmount;
            shine.color = actual;
            yield return null;
        }
        StartCoroutine(HacerBrilloBoton());
    }
}
