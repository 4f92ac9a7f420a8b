using UnityEngine;
using UnityEngine.UI;

public class CrossPromoScript : MonoBehaviour
{
    public Button playButton;
    public int gameToShow;
    public Image gameImage;
    public Sprite[] gamesSprites;
    /// <summary>
    /// Must line up index for index with gamesSprites, since one gameToShow picks both the picture
    /// and the link.
    /// </summary>
    public string[] gameLinks;
    private int buttonColor;
    public static bool salio = false;

    // Start is called before the first frame update
    void Start()
    {
        // The static flag keeps its value while the application runs, so the promo
        // is shown only once per session even when this object is created again
        if (Singleton<GameManager>.Instance.GamePersistentData.Iniciado && !salio)
        {
            // Set random game from a given list to display in the UI
            gameToShow = Random.Range(0, gamesSprites.Length);
            this.gameObject.transform.GetChild(0).gameObject.SetActive(true);
            salio = true;
            gameImage.sprite = gamesSprites[gameToShow];
        }        
    }

    public void OnClickPlay()
    {
        // Open the link of the game shown in the UI
        Application.OpenURL(gameLinks[gameToShow]);
        // Set Active false to stop displaying the UI
        this.gameObject.transform.GetChild(0).gameObject.SetActive(false);
    }

    public void OnClickQuit()
    {
        // Play hides only child 0, but quitting deactivates this whole object, panel included.
        this.gameObject.SetActive(false);
    }
}
