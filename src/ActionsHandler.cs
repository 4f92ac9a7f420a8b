/*
 * Fills a fixed set of pre-placed match-log slots for two teams instead of creating new rows.
 * Start blanks every text and takes the slot count from the team-1 text array. AddAction then
 * writes into the chosen team's next free slot, advances that team's counter, and spawns an icon
 * at the slot's position under the team parent. Once a team's slots are used up, further actions
 * for that team are dropped without any message.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActionsHandler : MonoBehaviour {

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
    
    /// <summary>
    /// These are parallel slot arrays: index i of a team's text and image arrays together form one
    /// row.
    /// </summary>
    public Text[] actionsTextT1, actionsTextT2;
    public RectTransform[] actionsImageT1, actionsImageT2;

    public Transform parentT1, parentT2;
    


    private int _actionTeam1, _actionTeam2, _maxActions;


    public GameObject[] ActionPrefabs;
    void Start () 
    {
        _actionTeam1 = _actionTeam2 = 0;
        // The team-1 text count caps both teams, and the clearing loop also uses it to index the
        // team-2 texts.
        _maxActions = actionsTextT1.Length;
        for (int i = 0; i < actionsTextT1.Length; i++)
        {
            actionsTextT1[i].text = string.Empty;
            actionsTextT2[i].text = string.Empty;
        }
    }

    public void AddAction(int team, ActionTypes action, int minute)
    {
        Text actionText;
        RectTransform actionImage;
        Transform parent;

        // Any team other than 1 goes to team 2.
        if (team == 1)
        {
            // Example: with 5 slots, the sixth call for a team returns here before touching
            // anything.
            if (_actionTeam1 < _maxActions)
            {
                actionImage = actionsImageT1[_actionTeam1];
                actionText = actionsTextT1[_actionTeam1];
                parent = parentT1;
                _actionTeam1++;
            }
            else return;
        }
        else
        {
            if (_actionTeam2 < _maxActions)
            {
                actionImage = actionsImageT2[_actionTeam2];
                actionText = actionsTextT2[_actionTeam2];
                parent = parentT2;
                _actionTeam2++;
            }
            else return;
        }
        
        switch (action)
        {
            // Bench and captain only set text; no icon is spawned for them.
            case ActionTypes.BENCH:
                actionText.text = Localization.GetString(GameManager.Instance.GameLanguage, "Match.Suplente").ToUpper();
                break;
            case ActionTypes.CAPTAIN:
                actionText.text = Localization.GetString(GameManager.Instance.GameLanguage, "Match.Capitan").ToUpper();
                break;
            case ActionTypes.SUBSTITUTED:
                // Minute 45 gives "45' " followed by the upper-cased Localization string.
                actionText.text = minute.ToString() + "' " + Localization.GetString(GameManager.Instance.GameLanguage, "Match.Substituido").ToUpper();
                
                Instantiate(ActionPrefabs[0], actionImage.transform.position, Quaternion.identity, parent);
                break;
            case ActionTypes.ENTER_FIELD:
                actionText.text = minute.ToString() + "' " + Localization.GetString(GameManager.Instance.GameLanguage, "Match.EntrasAlCampo").ToUpper();

                Instantiate(ActionPrefabs[0], actionImage.transform.position, Quaternion.identity, parent);
                break;
                
            case ActionTypes.YELLOW_CARD:
                actionText.text = minute.ToString() + "' " + Localization.GetString(GameManager.Instance.GameLanguage, "Match.Amarilla").ToUpper();
                // Prefab 0 marks substitutions in both directions, 1 is a card tinted yellow or
                // red, and 2 is a goal.
                var yellowInstance = Instantiate(ActionPrefabs[1],
                    actionImage.transform.position,
                    Quaternion.identity, parent);
                
                
                yellowInstance.GetComponent<Image>().color = Color.yellow;
                break;
            
            case ActionTypes.RED_CARD:
                actionText.text = minute.ToString() + "' " + Localization.GetString(GameManager.Instance.GameLanguage, "Match.Roja").ToUpper();
                var redInstance = Instantiate(ActionPrefabs[1],
                    actionImage.transform.position,
                    Quaternion.identity, parent);
                redInstance.GetComponent<Image>().color = Color.red;
                break;
            
            case ActionTypes.GOAL:
                actionText.text = minute.ToString() + "' " + Localization.GetString(GameManager.Instance.GameLanguage, "Match.Gol").ToUpper();
                Instantiate(ActionPrefabs[2], actionImage.transform.position, Quaternion.identity, parent);
                break;
        }
    }
}
