/*
 * Loads scene 2 asynchronously while spinning an image and showing the localized loading label
 * followed by a percentage.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class PantallaLoad : MonoBehaviour {

    public AnimationCurve rotLoading;
    public AnimationCurve textScale;
    public float textSpeed;
    public float animationLoadingSpeed;

    public Text loadingText;

    AsyncOperation async;

    public GameObject imagenLoading;
    	
	void Start () {
        // Load waits one frame before loading, so the plain label set below is what shows first.
        StartCoroutine(Load());
        StartAnimacion();
        loadingText.text = Localization.GetString(GameManager.Instance.GameLanguage, "Cargando").ToUpper();

    }
	
    IEnumerator Load()
    {
        yield return null;
        async = SceneManager.LoadSceneAsync(2);

        while (!async.isDone)
        {
            // Progress tops out at 0.9 before activation, so dividing by 0.9 and clamping maps it
            // to 0..1. For example, 0.45 shows "50%", and "#00" keeps two digits, so 0.045 shows
            // "05%".
            float progress = Mathf.Clamp01(async.progress / 0.9f);
            loadingText.text = Localization.GetString(GameManager.Instance.GameLanguage, "Cargando").ToUpper() + ": " + (progress * 100).ToString("#00")+"%";
            yield return null;
        }
    }

    void StartAnimacion()
    {
        StartCoroutine(AnimacionLoading());
    }
    IEnumerator AnimacionLoading()
    {
        float currentTime = 0f;
        float curveAmount = rotLoading.Evaluate(currentTime);
        // The spin restarts only once rotLoading reaches 360 degrees.
        while (curveAmount < 360)
        {
            currentTime += Time.deltaTime * animationLoadingSpeed;
            curveAmount = rotLoading.Evaluate(currentTime);
            imagenLoading.transform.FindChild("Image").GetComponent<RectTransform>().eulerAngles = new Vector3(0, 0, curveAmount);
            yield return null;
        }
        StartCoroutine(AnimacionLoading());
    }

    void Update () {	
	}
}
