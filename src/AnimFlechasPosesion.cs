/*
 * Loops four arrow images across a panel, each driven by its own coroutine. Every frame the
 * coroutine moves its image by speedFlechas until x drops to -60, fading it out while x is below
 * 140. It then snaps the image back to x 738 at full white and restarts itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AnimFlechasPosesion : MonoBehaviour {

    public float speedFlechas;
    public Image[] flechasImg;
    // Use this for initialization
    void Start ()
    {
		
	}

    /// <summary>
    /// flechasImg needs at least four entries.
    /// </summary>
    private void OnEnable()
    {
        StartCoroutine(AnimacionFlechas(flechasImg[0]));
        StartCoroutine(AnimacionFlechas(flechasImg[1]));
        StartCoroutine(AnimacionFlechas(flechasImg[2]));
        StartCoroutine(AnimacionFlechas(flechasImg[3]));
    }
    /// <summary>
    /// Maps value linearly onto 0–1 between min and max; for example, x 40 between -60 and 140
    /// gives 0.5.
    /// </summary>
    float PorcentajeAlpha(float min, float max, float value)
    {
        var alpha = ((value - min) / (max - min));
        return alpha;
    }
    IEnumerator AnimacionFlechas(Image flecha)
    {
        float t = 0;
        
        Color c = flecha.color;
        while (flecha.rectTransform.anchoredPosition3D.x > -60)
        {
            flecha.rectTransform.anchoredPosition3D += new Vector3(speedFlechas, 0, 0);
            if (flecha.rectTransform.anchoredPosition3D.x < 140)
            {
                t = PorcentajeAlpha(-60f, 140f, flecha.rectTransform.anchoredPosition3D.x);
                
                c.a = t;
                flecha.color = c;
            }
            
            yield return null;
        }

        flecha.rectTransform.anchoredPosition3D = new Vector3(738, 0, 0);
        flecha.color = Color.white;
        StartCoroutine(AnimacionFlechas(flecha));
    }

	// Update is called once per frame
	void Update () {
		
	}
}
