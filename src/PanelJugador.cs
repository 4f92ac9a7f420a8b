/*
 * Shows the player profile panel: a 3D figure dressed from saved data (skin, boots, hair, kit,
 * shirt number) plus stat texts and fill bars animated along curves. Show activates the panel,
 * calls Start to fill the texts and launch the bar coroutines, then instantiates body and platform
 * under posCuerpo, applies textures, attaches hair to the head bone and starts the slide-in and
 * background fade. Hide destroys the three objects Show created, so the two are meant to
 * alternate. While the equipment panel is hidden, Update turns the figure by swiping with the
 * first touch.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PanelJugador : MonoBehaviour
{

    public GameObject personaje;
    public GameObject plataforma;
    public Transform posCuerpo;
    public Transform posPelo;
    /// <summary>
    /// Degrees added per frame while the touch moves, whatever the swipe length.
    /// </summary>
    public float factorRotacion;
    private Vector3 posiniUnity;
    /// <summary>
    /// Screen position where the current touch began; Update measures each move against it.
    /// </summary>
    private Vector2 posini;

    public GameObject pelo;
    public GameObject cuerpo;

    //Animacion Show
    public AnimationCurve show;
    public float showSpeed;
    public Image fondo;
    public ShineAnim[] shine;

    public Image potBar;
    public Image preBar;
    public Image resBar;
    public AnimationCurve statsAnim;
    public float animSpeed;
    public Image winBar;
    public Text nombre;
    public Text edad;
    public Text equipo;
    public Text numPot;
    public Text numPre;
    public Text numRes;
    public Text jugados;
    public Text ganados;
    public Text pases;
    public Text goles;
    public Text asis;

    public PanelEquipamiento panelEquip;

    //Variable para aparecer en la base el jugador rotando pasando 
    public GameObject cuerpoPrefab;
    /// <summary>
    /// Kept so Hide can destroy the platform instance created in Show.
    /// </summary>
    GameObject plataformaObj;

    public void Show()
    {
        this.gameObject.SetActive(true);
        // Start is public and called directly so texts and bars refresh on every Show, not only on
        // the first activation.
        this.Start();
        cuerpo = Instantiate(cuerpoPrefab, posCuerpo.position, posCuerpo.rotation, this.posCuerpo);
        plataformaObj = Instantiate(plataforma, posCuerpo.position, posCuerpo.rotation, this.posCuerpo);
        // Scale and offset are in posCuerpo's local space; the platform sits 0.215 local units
        // below the body.
        plataformaObj.transform.localScale = new Vector3(0.0167f, 0.0167f, 0.0167f);
        plataformaObj.transform.localPosition += new Vector3(0f, -0.215f, 0f);
        // Resets the swipe rotation left over from an earlier showing.
        personaje.transform.localEulerAngles = new Vector3(-9.2f, -160, 0);
        //Cambio de textura de cara, cuerpo y botas
        cuerpo.transform.FindChild("futbolista").GetComponent<Renderer>().materials[0].mainTexture = Resources.Load<Texture>("Pieles/" + GameManager.Instance.GamePersistentData.Textura);
        // FindChild searches only direct children, so the whole rig bone chain is walked to reach
        // the head mesh; any missing name ends in a NullReferenceException.
        cuerpo.transform.FindChild("mixamorig:Hips").FindChild("mixamorig:Spine").FindChild("mixamorig:Spine1").FindChild("mixamorig:Spine2").FindChild("mixamorig:Neck").FindChild("mixamorig:Head").FindChild("cabeza").GetComponent<Renderer>().material.mainTexture = Resources.Load<Texture>("Pieles/" + GameManager.Instance.GamePersistentData.Textura);
        cuerpo.transform.FindChild("futbolista").GetComponent<Renderer>().materials[2].mainTexture = Resources.Load<Texture>("Botas/" + GameManager.Instance.GamePersistentData.Botas);

        // Needs cuerpo to exist, so it must come after the instantiation above.
        SaberDorsal();

        //Colocamos el pelo con instantiado:
        posPelo = cuerpo.transform.FindChild("mixamorig:Hips").FindChild("mixamorig:Spine").FindChild("mixamorig:Spine1").FindChild("mixamorig:Spine2").FindChild("mixamorig:Neck").FindChild("mixamorig:Head").FindChild("mixamorig:HeadTop_End").transform;
        pelo = Instantiate(GameManager.Instance.LoadPelo(GameManager.Instance.GamePersistentData.PeloIndex), posCuerpo.position, posCuerpo.rotation, this.posCuerpo);
        // Reparenting keeps the world position taken from posCuerpo, but the hair now follows the
        // head bone.
        pelo.transform.parent = posPelo;
        // Tints only the first Renderer found in the hair hierarchy.
        pelo.GetComponentInChildren<Renderer>().material.color = GameManager.Instance.GamePersistentData.Color;
        pelo.name = "pelazo";

        //Cambiar la textura de la equipacion
        for (int i = 0; i < GameManager.Instance.equipaciones.Length; i++)
        {
            // Team is 1-based, so Team 0 would index out of range. Every match overwrites the
            // texture, so the last match wins; with no match the prefab's kit stays.
            if (GameManager.Instance.equipaciones[i].name == GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].EquipLocal)
            {
                cuerpo.transform.FindChild("futbolista").GetComponent<Renderer>().materials[1].SetTexture("_MainTex", GameManager.Instance.equipaciones[i].equipacion);
            }

        }
        GameManager.Instance.AnalyticsJugador();
        //Animacion Show
        AnimationShow();

    }

    void SaberDorsal()
    {
        // Two-digit case: for left 2 and right 3, _Detail gets DORSALES/3 placed by
        // DorsalDerecho(3) and _Detail2 gets DORSALES/2 placed by DorsalIzquierdo(2), both at
        // scale 0.7.
        if (GameManager.Instance.GamePersistentData.DorsalIzquierda <= 9)
        {
            cuerpo.transform.FindChild("futbolista").GetComponent<Renderer>().materials[1].SetTexture("_Detail", Resources.Load<Texture>("DORSALES/" + GameManager.Instance.GamePersistentData.DorsalDerecha.ToString()));
            cuerpo.transform.FindChild("futbolista").GetComponent<Renderer>().materials[1].SetTextureOffset("_Detail", GameManager.Instance.DorsalDerecho(GameManager.Instance.GamePersistentData.DorsalDerecha));
            cuerpo.transform.FindChild("futbolista").GetComponent<Renderer>().materials[1].SetTextureScale("_Detail", new Vector2(0.7f, 0.7f));

            cuerpo.transform.FindChild("futbolista").GetComponent<Renderer>().materials[1].SetTexture("_Detail2", Resources.Load<Texture>("DORSALES/" + GameManager.Instance.GamePersistentData.DorsalIzquierda.ToString()));
            cuerpo.transform.FindChild("futbolista").GetComponent<Renderer>().materials[1].SetTextureOffset("_Detail2", GameManager.Instance.DorsalIzquierdo(GameManager.Instance.GamePersistentData.DorsalIzquierda));
            cuerpo.transform.FindChild("futbolista").GetComponent<Renderer>().materials[1].SetTextureScale("_Detail2", new Vector2(0.7f, 0.7f));
        }
        else
        {
            // Otherwise only the right digit comes from the save, at scale 0.6, and _Detail2 gets
            // the fixed DORSALES/1 texture at full scale with the offset from DorsalSoloIzq.
            cuerpo.transform.FindChild("futbolista").GetComponent<Renderer>().materials[1].SetTexture("_Detail", Resources.Load<Texture>("DORSALES/" + GameManager.Instance.GamePersistentData.DorsalDerecha.ToString()));
            cuerpo.transform.FindChild("futbolista").GetComponent<Renderer>().materials[1].SetTextureOffset("_Detail", GameManager.Instance.DorsalSoloDer(GameManager.Instance.GamePersistentData.DorsalDerecha));
            cuerpo.transform.FindChild("futbolista").GetComponent<Renderer>().materials[1].SetTextureScale("_Detail", new Vector2(0.6f, 0.6f));

            cuerpo.transform.FindChild("futbolista").GetComponent<Renderer>().materials[1].SetTexture("_Detail2", Resources.Load<Texture>("DORSALES/1"));
            cuerpo.transform.FindChild("futbolista").GetComponent<Renderer>().materials[1].SetTextureScale("_Detail2", new Vector2(1f, 1f));
            cuerpo.transform.FindChild("futbolista").GetComponent<Renderer>().materials[1].SetTextureOffset("_Detail2", GameManager.Instance.DorsalSoloIzq());
        }
    }

    public void Hide()
    {
        // Only the instances created by Show are destroyed; personaje's rotation stays until the
        // next Show resets it.
        Destroy(pelo);
        Destroy(cuerpo);
        Destroy(plataformaObj);

        for (int i = 0; i < shine.Length; i++)
        {
            shine[i].DesactiveShine();
        }
        panelEquip.gameObject.SetActive(false);
        this.gameObject.SetActive(false);

    }

    // Use this for initialization
    public void Start()
    {
        // Only the name is null-checked; the other fields are read as they are.
        if (GameManager.Instance.GamePersistentData.Nombre != null)
        {
            nombre.text = GameManager.Instance.GamePersistentData.Nombre.ToUpper();
        }

        edad.text = Localization.GetString(GameManager.Instance.GameLanguage, "Menu.Player.Edad").ToUpper() + GameManager.Instance.GamePersistentData.Edad;
        // Uses the same 1-based Team index as the kit lookup in Show.
        equipo.text = Localization.GetString(GameManager.Instance.GameLanguage, "Menu.Player.Equipo").ToUpper() + GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].Name.ToUpper();
        // The label and value go on separate lines through the newline.
        jugados.text = Localization.GetString(GameManager.Instance.GameLanguage, "Menu.Player.PJ") + "\n" + GameManager.Instance.GamePersistentData.TotalPartidos;
        ganados.text = Localization.GetString(GameManager.Instance.GameLanguage, "Menu.Player.PG") + "\n" + GameManager.Instance.GamePersistentData.TotalGanados;
        pases.text = Localization.GetString(GameManager.Instance.GameLanguage, "Menu.Player.Pases").ToUpper() + "\n" + GameManager.Instance.GamePersistentData.TotalPases;
        goles.text = Localization.GetString(GameManager.Instance.GameLanguage, "Menu.Player.Gols").ToUpper() + "\n" + GameManager.Instance.GamePersistentData.TotalGoals;
        asis.text = Localization.GetString(GameManager.Instance.GameLanguage, "Menu.Player.Asistencias").ToUpper() + "\n" + GameManager.Instance.GamePersistentData.TotalAsistencias;
        numPot.text = GameManager.Instance.GamePersistentData.Potencia.ToString();
        numPre.text = GameManager.Instance.GamePersistentData.Precision.ToString();
        numRes.text = GameManager.Instance.GamePersistentData.Resistencia.ToString();

        // The four bar coroutines run side by side and each ends on its own.
        StartCoroutine(AnimacionPotencia());
        StartCoroutine(AnimacionPreci());
        StartCoroutine(AnimacionResis());
        StartCoroutine(AnimacionMatches());
    }


    // Update is called once per frame
    void Update()
    {
        // Swipe rotation is off while the equipment panel is open.
        if (panelEquip.gameObject.activeInHierarchy == false)
        {
            if (Input.touchCount > 0
            && Input.GetTouch(0).phase == TouchPhase.Began)
            {
                // posini changes only when a touch begins, so the distance below is measured from
                // the start of the touch, not from the last frame.
                posini = Input.GetTouch(0).position;
            }

            if (Input.touchCount > 0
            && Input.GetTouch(0).phase == TouchPhase.Moved)
            {

                Vector2 distancia = posini - Input.GetTouch(0).position;

                // A finger right of its start point turns the figure by minus factorRotacion on
                // every Moved frame and left turns it the other way; speed does not depend on
                // distance, and an x difference of zero turns nothing.
                if (distancia.x < 0)
                {
                    personaje.transform.Rotate(new Vector3(0f, factorRotacion * (-1), 0f));
                }

                if (distancia.x > 0)
                {
                    personaje.transform.Rotate(new Vector3(0f, factorRotacion, 0f));

                }
            }
        }
    }

    void AnimationShow()
    {
        // Slide-in and fade run at the same time.
        StartCoroutine(AnimacionPanel());
        StartCoroutine(AnimacionFondo());
    }

    IEnumerator AnimacionPanel()
    {

        float currentTime = 0f; // Resetting the timer.
        float curveAmount = show.Evaluate(currentTime);

        // The curve must start above zero for the loop to run and must fall to zero or below to
        // end it; the panel is left at the first non-positive value reached.
        while (curveAmount > 0)
        {
            currentTime += Time.deltaTime * showSpeed;
            curveAmount = show.Evaluate(currentTime);
            // X and z are forced to zero, so only the curve drives the vertical slide.
            gameObject.GetComponent<RectTransform>().localPosition = new Vector3(0, curveAmount, 0);
            yield return null;
        }
    }

    IEnumerator AnimacionFondo()
    {

        float currentTime = 0f; // Resetting the timer.
        // Reuses the stats curve scaled by 0.01, so curve values from 0 to 100 map to alpha 0 to
        // 1.
        float curveAmount = statsAnim.Evaluate(currentTime) * 0.01f;

        Color alpha = fondo.color;
        alpha.a = curveAmount;
        fondo.color = alpha;

        // Runs until curve time 2, which takes 2 / showSpeed seconds, for example 1 second at
        // showSpeed 2.
        while (currentTime < 2f)
        {
            currentTime += Time.deltaTime * showSpeed;
            curveAmount = statsAnim.Evaluate(currentTime) * 0.01f;
            alpha = fondo.color;
            alpha.a = curveAmount;
            fondo.color = alpha;
            yield return null;
        }
        yield return null;
    }

    IEnumerator AnimacionPotencia()
    {

        float currentTime = 0f; // Resetting the timer.
        float curveAmount = statsAnim.Evaluate(currentTime);

        // The curve must climb to the stat value for the loop to end; it stops on the first sample
        // at or above Potencia.
        while (curveAmount < GameManager.Instance.GamePersistentData.Potencia)
        {
            currentTime += Time.deltaTime * animSpeed;
            curveAmount = statsAnim.Evaluate(currentTime);
            // Fill is the curve value over 100, so the bar may finish slightly past the stat, for
            // example at 0.713 for Potencia 70 if the last sample is 71.3.
            potBar.GetComponent<Image>().fillAmount = curveAmount / 100;
            yield return null;
        }
    }

    IEnumerator AnimacionPreci()
    {

        float currentTime = 0f; // Resetting the timer.
        float curveAmount = statsAnim.Evaluate(currentTime);

        // Same rise-until-reached loop as the power bar, compared against Precision.
        while (curveAmount < GameManager.Instance.GamePersistentData.Precision)
        {
            currentTime += Time.deltaTime * animSpeed;
            curveAmount = statsAnim.Evaluate(currentTime);
            preBar.GetComponent<Image>().fillAmount = curveAmount / 100;
            yield return null;
        }
    }

    IEnumerator AnimacionResis()
    {

        float currentTime = 0f; // Resetting the timer.
        float curveAmount = statsAnim.Evaluate(currentTime);

        // Same loop again, compared against Resistencia.
        while (curveAmount < GameManager.Instance.GamePersistentData.Resistencia)
        {
            currentTime += Time.deltaTime * animSpeed;
            curveAmount = statsAnim.Evaluate(currentTime);
            resBar.GetComponent<Image>().fillAmount = curveAmount / 100;
            yield return null;
        }
    }

    IEnumerator AnimacionMatches()
    {
        // With no wins, the coroutine ends after one frame and winBar keeps its previous fill.
        if (GameManager.Instance.GamePersistentData.TotalGanados == 0)
        {
            yield return null;
        }
        else
        {
            float currentTime = 0f; // Resetting the timer.
            float curveAmount = statsAnim.Evaluate(currentTime);
            // Share of games won on a 0 to 100 scale; 7 wins from 10 games give 70.
            float percent = (GameManager.Instance.GamePersistentData.TotalGanados * 100) / GameManager.Instance.GamePersistentData.TotalPartidos;

            // The curve must reach percent for the loop to end, the same rule as the stat bars.
            while (curveAmount < percent)
            {
                currentTime += Time.deltaTime * animSpeed;
                curveAmount = statsAnim.Evaluate(currentTime);
                winBar.GetComponent<Image>().fillAmount = curveAmount / 100;
                yield return null;
            }
        }
    }
}
