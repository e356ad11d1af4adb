/*
 * Wires the settings button on every enable, clearing listeners first so handlers don't stack. A
 * click plays the click sound and, 0.2 s later, broadcasts a request to show the user settings
 * popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingButtonView : MonoBehaviour {

	public Button settingsButton;
	void OnEnable() {
		addButtonListener ();
	}

	void addButtonListener() {
		settingsButton.onClick.RemoveAllListeners ();
		settingsButton.onClick.AddListener (() => {
			onSettingsButtonClicked();
		});
	}

	void onSettingsButtonClicked() {
		EffectsUpdates.BroadcastButtonClickSound ();
		Invoke ("executeButtonAction", 0.2f);
	}

	void executeButtonAction() {
		PopUpUpdates.BroadcastShowUserSettingsView ();
		CancelInvoke ("executeButtonAction");
	}
}
