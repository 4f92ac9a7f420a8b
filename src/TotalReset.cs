using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TotalReset : MonoBehaviour {

    public TotalReset() {
    }

    void Start()
    {
        StartCoroutine(ResetTotal());
    }

    IEnumerator ResetTotal()
    {
        Destroy(GameObject.Find("Game manager"));
        PlayerPrefs.DeleteAll();

        // Scaled time: with Time.timeScale at 0 this wait never ends and the scene never loads.
        yield return new WaitForSeconds(3); // esperamos unos segundos a que carguen los datos

        SceneManager.LoadScene(1); // escena de carga

    }

    void Update()
    {
    }

}
