/*
 * Loads scene 5 asynchronously, with the same spinner and percentage label as PantallaLoad;
 * activation is not held, so the new scene takes over once loading finishes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class PantallaLoadEntreno : MonoBehaviour {

    public AnimationCurve rotLoading;
    public AnimationCurve textScale;
    public float textSpeed;
    public float animationLoadingSpeed;

    public Text loadingText;

    AsyncOperation async;

    public GameObject imagenLoading;

	void Start () {
        StartCoroutine(Load());
        StartAnimacion();
        loadingText.text = Localization.GetString(GameManager.Instance.GameLanguage, "Cargando").ToUpper();
    }
	
    IEnumerator Load()
    {
        // Waiting one frame lets the label set in Start appear before loading begins.
        yield return null;
        async = SceneManager.LoadSceneAsync(5);

        while (!async.isDone)
        {
            // Progress reaches only 0.9 until activation, so it is rescaled to 0..1; 0.9 shows
            // "100%".
            float progress = Mathf.Clamp01(async.progress / 0.9f);
            loadingText.text = Localization.GetString(GameManager.Instance.GameLanguage, "Cargando").ToUpper() + ": " + (progress * 100).ToString("#00") + "%";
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
        // Each pass ends when rotLoading reaches 360 degrees, and the next one starts from angle
        // zero.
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
