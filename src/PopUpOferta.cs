/*
 * Offer pop-up that grows and fades in over a particle effect, holds for waitTime, and on close
 * fades, shrinks and deactivates. Show resets the shared timer t before ShowCR runs, and ShowCR
 * resets it again at the end so HideCR starts from zero. _active reports whether the pop-up is up.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PopUpOferta : MonoBehaviour {

    public AnimationCurve _scaleCurve;

    public AnimationCurve _fadeCurve;

    private CanvasRenderer cr;

    private float t;

    public float showSpeed = 1.5f;
    public float waitTime = 1f;

    private bool _active;
    public GameObject panel;
    public Text descripcion;
    public Text oferta;

    private ParticleSystem _particles;

    public void Show()
    {
        if (AudioManager.Instance.effectBoton != null)
        {
            AudioManager.Instance.PlaySoundEffect(AudioManager.Instance.effectFichaje);
        }

        t = 0f;
        this.cr = GetComponent<CanvasRenderer>();

        // Alpha and scale are zeroed before the object is activated, so the pop-up never flashes
        // at full size.
        this.cr.SetAlpha(0);
        panel.transform.localScale = Vector3.zero;

        // Needs a scene object named VFXPopUp with a ParticleSystem; otherwise Find returns null
        // and this line throws.
        _particles = GameObject.Find("VFXPopUp").GetComponent<ParticleSystem>();

        descripcion.text = Localization.GetString(GameManager.Instance.GameLanguage, "Oferta.Limitada.Descripcion").ToUpper();
        oferta.text = "+50                      +10.000 ";
        gameObject.SetActive(true);
        _active = true;
        _particles.Play();

        StartCoroutine(ShowCR());
    }

    IEnumerator ShowCR()
    {
        yield return new WaitForEndOfFrame();

        while (t < 1)
        {
            // At the default showSpeed of 1.5, t passes 1 after about 0.67 seconds.
            t += Time.deltaTime * showSpeed;
            this.cr.SetAlpha(_fadeCurve.Evaluate(t));
            float _scale = _scaleCurve.Evaluate(t);
            panel.transform.localScale = new Vector3(_scale, _scale, _scale);
            yield return new WaitForEndOfFrame();
        }
        t = 0f;
        yield return new WaitForSeconds(waitTime);
        _particles.Stop();
    }

    IEnumerator HideCR()
    {
        yield return new WaitForEndOfFrame();

        while (t < 1)
        {
            t += Time.deltaTime * showSpeed;

            this.cr.SetAlpha(Mathf.Lerp(1, 0, t));   
            // Scale follows alpha, so the panel shrinks to zero as it fades out.
            this.panel.transform.localScale = new Vector3(this.cr.GetAlpha(), cr.GetAlpha(), cr.GetAlpha());
            yield return new WaitForEndOfFrame();
        }

        // Switching off ends ShowCR, so the particles are stopped here in case it had not yet.
        _particles.Stop();
        this.gameObject.SetActive(false);
        _active = false;
    }

    public bool IsShowing()
    {
        // True from Show until HideCR finishes and deactivates the object.
        return _active;
    }

    public void BotonClose()
    {        
        StartCoroutine(HideCR());
    }
}
