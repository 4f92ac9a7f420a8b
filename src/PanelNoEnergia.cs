/*
 * Panel opened by Show that either requests a GameManager rewarded video, in one of two modes, and
 * then hides itself, or steps the menu back and opens the shop.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelNoEnergia : MonoBehaviour {

    public MainMenuManager main;

    void Awake()
    {
      
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void ShowVideoEnergia()
    {    
        GameManager.Instance.ShowRewardedVideo(false, false);
        gameObject.SetActive(false);
    }

    public void ShowVideoDinero()
    {
        GameManager.Instance.ShowRewardedVideo(false, true);
        gameObject.SetActive(false);
    }

    public void IrALaTienda()
    {
        main.Atras();
        main.menuTienda.ShowDedeTopBar();
    }

    void Update () {
	
	}
}
