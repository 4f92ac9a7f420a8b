using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The aim and power panel of a play: shown when the play is offered, filled while the finger
/// drags, hidden when the play resolves.
/// </summary>
public class UIShotIndicator : MonoBehaviour
{
	public GameObject panel;
	public Image barraFuerza;

	public void ShowPanel()
	{
		panel.SetActive(true);
		barraFuerza.fillAmount = 0f;
	}

	public void SetFuerza(float fuerza)
	{
		barraFuerza.fillAmount = Mathf.Clamp01(fuerza);
	}

	public void HidePanel()
	{
		panel.SetActive(false);
	}
}
