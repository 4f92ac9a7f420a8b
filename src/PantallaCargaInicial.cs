/*
 * Boot screen: starts GameManager and the music, loads scene 2 in the background with activation
 * held back, and spins an image meanwhile. When loading reaches the held point, it hides the
 * spinner and pulses a touch prompt, and Update lets the scene in on the next touch.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

using System.Collections.Generic;
using UnityEngine.SceneManagement;


public class PantallaCargaInicial : MonoBehaviour {

	public AnimationCurve rotLoading;
	public AnimationCurve textScale;
	public float textSpeed;
	public float animationLoadingSpeed;

	public Text loadingText;

	AsyncOperation async;

	public GameObject imagenLoading;

	public AudioClip musicStart;
    /// <summary>
    /// Runs before Start, so Empezar has already run when Start reads GameLanguage for the
    /// localized text.
    /// </summary>
    void Awake()
    {
        GameManager.Instance.Empezar();

        if (musicStart != null)
        {
            AudioManager.Instance.PlayMusic(musicStart);
            AudioManager.Instance.MusicVolume = 1f;
        }
    }

	// Use this for initialization
	void Start () {
		StartAnimacion ();
		StartCoroutine (Load());

		loadingText.text = Localization.GetString (GameManager.Instance.GameLanguage, "Cargando").ToUpper();
	}

	IEnumerator Load()
	{
		yield return null;
		async = SceneManager.LoadSceneAsync (2);
		// With activation held, progress stops near 0.9 and never reaches 1, so the loop below
		// waits for 0.89 instead of isDone.
		async.allowSceneActivation = false;

		while (async.progress < 0.89f)
			yield return null;

		StartText ();

		loadingText.text = Localization.GetString (GameManager.Instance.GameLanguage, "TouchScreenToStart").ToUpper();

		imagenLoading.SetActive (false);
		yield return null;
	}

	void StartText()
	{
		StartCoroutine (AnimacionText());
	}
	IEnumerator AnimacionText()
	{
		float currentTime = 0f;
		float curveAmount = textScale.Evaluate (currentTime);
		while (currentTime <= 1f){
			currentTime += Time.deltaTime * textSpeed;
			curveAmount = textScale.Evaluate (currentTime);
			Color white = loadingText.color;
			white.a = curveAmount;
			loadingText.color = white;
			yield return null;
		}
		// Restarts the fade from zero, so the prompt keeps pulsing for as long as this screen
		// exists.
		StartText ();
	}


	void StartAnimacion()
	{
		StartCoroutine (AnimacionLoading());
	}
	IEnumerator AnimacionLoading()
	{
		float currentTime = 0f;
		float curveAmount = rotLoading.Evaluate (currentTime);
		while (curveAmount < 360){
			currentTime += Time.deltaTime * animationLoadingSpeed;
			curveAmount = rotLoading.Evaluate (currentTime);
			imagenLoading.transform.FindChild ("Image").GetComponent<RectTransform> ().eulerAngles = new Vector3 (0, 0, curveAmount);
			yield return null;
		}
		StartCoroutine (AnimacionLoading ());
	}


	// Update is called once per frame
	void Update () {
		// async stays null until Load has waited its first frame; a touch made before loading
		// reaches 0.89 also counts, and the scene then activates as soon as it is ready.
		if (Input.touchCount > 0 && async != null)
		{
			async.allowSceneActivation = true;
		}
	}
}
