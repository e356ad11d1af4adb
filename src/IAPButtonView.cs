/*
 * Wires the IAP button on every enable, clearing listeners first. A click plays the click sound
 * and loads the UserIAP scene 0.2 s later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class IAPButtonView : ButtonEffectBehaviour {

	public Button iAPButton;
	void OnEnable() {
		addButtonListener ();
	}

	void addButtonListener() {
		iAPButton.onClick.RemoveAllListeners ();
		iAPButton.onClick.AddListener (() => {
			onIAPButtonClicked ();
		});
	}

	void onIAPButtonClicked() {
		EffectsUpdates.BroadcastButtonClickSound ();
		Invoke ("executeButtonAction", 0.2f);
	}

	void executeButtonAction() {
		SceneManager.LoadScene("UserIAP");
		// Extra clicks within the 0.2 s window queue more calls; cancelling here drops them.
		CancelInvoke ("executeButtonAction");
	}
}
