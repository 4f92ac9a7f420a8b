using UnityEngine;

/// <summary>
/// Main-menu pop-ups. Each type has its own panel under this object, at the index of its type;
/// type 4 is the reward notification, shown once when GamePersistentData.NotificationReward is set.
/// </summary>
public class PanelPopUp : MonoBehaviour {

	public GameObject[] popUps;

	public void Show(int tipo) {
		gameObject.SetActive(true);
		for (int i = 0; i < popUps.Length; i++) {
			popUps[i].SetActive(i == tipo);
		}
		if (tipo == 4) {
			// Cleared and saved at once, so the notification is not shown again on the next menu load.
			Singleton<GameManager>.Instance.GamePersistentData.NotificationReward = false;
			Singleton<GameManager>.Instance.SaveData();
		}
	}

	public void Cerrar() {
		gameObject.SetActive(false);
	}
}
