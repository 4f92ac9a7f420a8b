/*
 * Loading screen that shows a random localized tip, blanks or shows a VS label and spins an image,
 * then after tiempoEspera seconds asks GameManager to load the scene it was given.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;

public class PantallaDeCarga : MonoBehaviour
{  	
	public Text tips;
	public Text vs;
	public float tiempoEspera;
	public GameObject cargar;
    public Image loading;


    /// <summary>
    /// Each call starts a new timer and a new spinner coroutine.
    /// </summary>
    public void	Show (int escena) 
	{
        // If any of these three GameManager flags is set the VS label is blanked; otherwise it
        // reads " VS".
        if(GameManager.Instance.entrPotencia || GameManager.Instance.entrPrecision || GameManager.Instance.entrResistencia)
        {
            vs.text = " ";

        } else {

            vs.text = " VS";
        }

        cargar.SetActive (true);
		
		// The upper bound of the integer Random.Range is exclusive, so this yields 1 to 6 and one
		// of the six cases always matches.
		switch(Random.Range(1,7))
		{
		case 1:
		tips.text = Localization.GetString(GameManager.Instance.GameLanguage,"Tips.1").ToUpper(); 
			break;
		case 2:
            tips.text = Localization.GetString(GameManager.Instance.GameLanguage, "Tips.2").ToUpper();
            break;
		case 3:
            tips.text = Localization.GetString(GameManager.Instance.GameLanguage, "Tips.3").ToUpper();
            break;		
		case 4:
            tips.text = Localization.GetString(GameManager.Instance.GameLanguage, "Tips.4").ToUpper();
            break;
		case 5:
            tips.text = Localization.GetString(GameManager.Instance.GameLanguage, "Tips.5").ToUpper();
            break;
		case 6:
            tips.text = Localization.GetString(GameManager.Instance.GameLanguage, "Tips.6").ToUpper();
            break;
		}
		StartCoroutine (EnseñarTip (tiempoEspera,escena));
        StartCoroutine(Loading());
    }
    /// <summary>
    /// The scene change waits only for this timer, not for the spinner or any other step.
    /// </summary>
    IEnumerator EnseñarTip(float time,int escena)
	{
        yield return new WaitForSeconds (time);
		GameManager.Instance.CargarEscena (escena);
	}

    IEnumerator Loading()
    {
        //imagen de loading
        float currentTime = 0f;
        // Maps 0..1 to 0..360 degrees; at 1.2 per second one turn takes about 0.83 seconds, after
        // which the coroutine starts itself again.
        AnimationCurve animLoading = AnimationCurve.Linear(0, 0, 1, 360);
        float curveAmount = animLoading.Evaluate(currentTime);
        this.loading.transform.localEulerAngles = new Vector3(0, 0, curveAmount);

        while (currentTime < 1.0f)
        {
            currentTime += Time.deltaTime*1.2f;
            curveAmount = animLoading.Evaluate(currentTime);
            this.loading.transform.localEulerAngles = new Vector3(0, 0, curveAmount);
            yield return null;
        }
        StartCoroutine(Loading());
    }
}
