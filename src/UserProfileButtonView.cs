/*
 * Wires the profile button on every enable, clearing old listeners first. A click plays the click
 * sound and loads the UserProfile scene 0.2 s later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UserProfileButtonView : ButtonEffectBehaviour {

	public Button userProfileButton;
	void OnEnable() {
		addButtonListener ();
	}

	void addButtonListener() {
		userProfileButton.onClick.RemoveAllListeners ();
		userProfileButton.onClick.AddListener (() => {
			onUserProfileButtonClicked ();
		});
	}

	void onUserProfileButtonClicked() {
		EffectsUpdates.BroadcastButtonClickSound ();
		Invoke ("executeButtonAction", 0.2f);
	}

	void executeButtonAction() {
		// Cancelling before the load drops any further calls queued by extra clicks within the 0.2
		// s window.
		CancelInvoke ("executeButtonAction");
		SceneManager.LoadScene ("UserProfile");
	}
}
