/*
 * Builds a growing, scrollable match log for two teams. Each AddAction call clones an icon slot
 * and a text row, stacks them 110 units below that team's previous row, and drops the matching
 * icon prefab onto the slot. Team 1 uses the T1 templates, parentT1, content1 and scroll1, and any
 * other team number uses the T2 set. The per-team counters, zeroed in Start, are the only state
 * carried between calls, and they fix each new row's vertical offset. After each row the scrollbar
 * is moved, and once the content is tall enough the team's arrow object is switched on.
 */
using UnityEngine;
using UnityEngine.UI;

public class AccionesPartido : MonoBehaviour
{
    public enum ActionTypes
    {
        BENCH,
        CAPTAIN,
        SUBSTITUTED,
        ENTER_FIELD,
        YELLOW_CARD,
        RED_CARD,
        GOAL
    }
    
    public GameObject actionsTextT1, actionsTextT2;
   
    public GameObject actionsImageT1, actionsImageT2;

    public Transform parentT1, parentT2;
    

    public RectTransform content1, content2;

    /// <summary>
    /// Number of rows already added per team; row n is shifted down by 110 × n.
    /// </summary>
    private int _actionTeam1, _actionTeam2;
    public ScrollRect scroll1, scroll2;
    
    public GameObject flecha1, flecha2;

    /// <summary>
    /// Icon prefabs by index: 0 for a substitution in or out, 1 for a card (tinted per colour), 2
    /// for a goal, 3 for bench and 4 for captain. The array needs at least five entries.
    /// </summary>
    public GameObject[] ActionPrefabs;
    
    void Start () 
    {
        _actionTeam1 = _actionTeam2 = 0;
    }
    /// <summary>
    /// Any team value other than 1 is treated as team 2. The minute is shown only for
    /// substitutions, cards and goals.
    /// </summary>
    public void AddAction(int team, ActionTypes action, int minute)
    {
        Text actionText;
        RectTransform actionImage;
        Transform parent;
        RectTransform content;

        if (team == 1)
        {
            scroll1.verticalScrollbar.value = 1;
            // The content grows by one row height so the scroll view can reach the new row; after
            // n rows its height is the starting height plus 110 × n.
            content1.sizeDelta += new Vector2(0f,110f);
            GameObject img = Instantiate(actionsImageT1, parentT1);
            img.transform.localScale = new Vector3(1f, 1f, 1f);
            img.transform.localPosition = new Vector3(150, 313, 0);
            
            actionImage = img.GetComponent<RectTransform>();
            // Example: the third team-1 action (_actionTeam1 = 2) puts the slot at y = 313 − 220 =
            // 93 and the text at 319 − 220 = 99.
            actionImage.transform.localPosition += new Vector3(0, -110*(_actionTeam1), 0);
            
            // SetParent keeps the world position by default, so the offset computed under parentT1
            // survives the move into the scroll content.
            img.transform.SetParent(content1);
            GameObject txt = Instantiate(actionsTextT1, parentT1);
            txt.transform.localScale = new Vector3(1f,1f,1f);
            txt.transform.localPosition = new Vector3(-100, 319, 0);
            actionText = txt.GetComponent<Text>();
            actionText.transform.localPosition += new Vector3(0, -110*(_actionTeam1), 0);
            
            scroll1.verticalScrollbar.value = 1;
            txt.transform.SetParent(content1);
            
            parent = parentT1;
            content = content1;
            // The counter is incremented after positioning, so the first row uses offset 0.
            _actionTeam1++;
        }
        else
        {
            scroll2.verticalScrollbar.value = 1;
            content2.sizeDelta += new Vector2(0f,110f);
            GameObject img = Instantiate(actionsImageT2, parentT2);
            img.transform.localScale = new Vector3(1f,1f,1f);
            img.transform.localPosition = new Vector3(-150f, 313, 0);
            actionImage = img.GetComponent<RectTransform>();
            actionImage.transform.localPosition += new Vector3(0, -110*(_actionTeam2), 0);
            img.transform.SetParent(content2);
            GameObject txt = Instantiate(actionsTextT2, parentT2);
            txt.transform.localScale = new Vector3(1f,1f,1f);
            txt.transform.localPosition = new Vector3(100, 319, 0);
            actionText = txt.GetComponent<Text>();
            actionText.transform.localPosition += new Vector3(0, -110*(_actionTeam2), 0);
            scroll2.verticalScrollbar.value = 1;
            txt.transform.SetParent(content2);
            parent = parentT2;
            content = content2;
            _actionTeam2++;
        }
        
        switch (action)
        {
            // Bench and captain rows are put at fixed anchored positions, replacing the stacked
            // offset computed above.
            case ActionTypes.BENCH:
                if (team == 1)
                {
                    actionImage.anchoredPosition3D = new Vector3(150, -65.15f,0f);
                    actionText.rectTransform.anchoredPosition3D = new Vector3(-100, -59.15f, 0);
                }
                else
                {
                    actionImage.anchoredPosition3D = new Vector3(-150, -65.15f,0f);
                    actionText.rectTransform.anchoredPosition3D = new Vector3(100, -59.15f, 0);
                }

                actionText.text = Localization.GetString(GameManager.Instance.GameLanguage, "Match.Suplente").ToUpper();
                // The icon is spawned at the slot's world position under the team parent, then
                // moved into the content the same way as the row.
                GameObject bench = Instantiate(ActionPrefabs[3], actionImage.transform.position, Quaternion.identity, parent);
                bench.transform.SetParent(content);
                break;
            case ActionTypes.CAPTAIN:
                if (team == 1)
                {
                    actionImage.anchoredPosition3D = new Vector3(150, -65.15f,0f);
                    actionText.rectTransform.anchoredPosition3D = new Vector3(-100, -59.15f, 0);
                }
                else
                {
                    actionImage.anchoredPosition3D = new Vector3(-150, -65.15f,0f);
                    actionText.rectTransform.anchoredPosition3D = new Vector3(100, -59.15f, 0);
                }

                actionText.text = Localization.GetString(GameManager.Instance.GameLanguage, "Match.Capitan").ToUpper();
                GameObject capit = Instantiate(ActionPrefabs[4], actionImage.transform.position, Quaternion.identity, parent);
                capit.transform.SetParent(content);
                break;
            case ActionTypes.SUBSTITUTED:
                // Timed actions show the minute first: minute 45 gives "45' " followed by the
                // upper-cased Localization string for the key.
                actionText.text = minute.ToString() + "' " + Localization.GetString(GameManager.Instance.GameLanguage, "Match.Substituido").ToUpper();
                
                GameObject sustituted = Instantiate(ActionPrefabs[0], actionImage.transform.position, Quaternion.identity, parent);
                sustituted.transform.SetParent(content);
                break;
            case ActionTypes.ENTER_FIELD:
                actionText.text = minute.ToString() + "' " + Localization.GetString(GameManager.Instance.GameLanguage, "Match.EntrasAlCampo").ToUpper();
                // Entering the field reuses the same prefab as being substituted.
                GameObject subtitute = Instantiate(ActionPrefabs[0], actionImage.transform.position, Quaternion.identity, parent);
                subtitute.transform.SetParent(content);
                break;
                
            case ActionTypes.YELLOW_CARD:
                actionText.text = minute.ToString() + "' " + Localization.GetString(GameManager.Instance.GameLanguage, "Match.Amarilla").ToUpper();
                var yellowInstance = Instantiate(ActionPrefabs[1],
                    actionImage.transform.position,
                    Quaternion.identity, parent);
                
                
                // Both cards share prefab 1; only the Image tint tells yellow from red.
                yellowInstance.GetComponent<Image>().color = Color.yellow;
                yellowInstance.transform.SetParent(content);
                break;
            
            case ActionTypes.RED_CARD:
                actionText.text = minute.ToString() + "' " + Localization.GetString(GameManager.Instance.GameLanguage, "Match.Roja").ToUpper();
                var redInstance = Instantiate(ActionPrefabs[1],
                    actionImage.transform.position,
                    Quaternion.identity, parent);
                redInstance.GetComponent<Image>().color = Color.red;
                redInstance.transform.SetParent(content);
                break;
            
            case ActionTypes.GOAL:
                actionText.text = minute.ToString() + "' " + Localization.GetString(GameManager.Instance.GameLanguage, "Match.Gol").ToUpper();
                GameObject goal = Instantiate(ActionPrefabs[2], actionImage.transform.position, Quaternion.identity, parent);
                goal.transform.SetParent(content);
                break;
        }
        
        // The content reference decides which team's scrollbar and arrow are updated.
        if (content.Equals(content2))
        {
            scroll2.verticalScrollbar.value = 0;
            // The arrow appears once the content height reaches 757. Starting from height 0, the
            // seventh row (770) would trigger it, and nothing here hides it again.
            if (content2.sizeDelta.y >= 757) flecha2.SetActive(true);
        }
        else
        {
            scroll1.verticalScrollbar.value = 0;
            if (content1.sizeDelta.y >= 757) flecha1.SetActive(true);
        }
    }
}
