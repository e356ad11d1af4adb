/*
 * Opens the settings panel when a SETTINGS pop-up request arrives over PubSub while this object is
 * enabled, and reports the settings screen on each enable. The panel prefab is created under this
 * transform on the first request and reused after that.
 */
using UnityEngine;

public class UserSettingsView : MonoBehaviour
{
	UserSettingAndFeedbackPanelView userSettingAndFeedbackPanelView;
	PopUpDelegate popUpDelegate;

	void OnEnable ()
	{
		GAUpdates.BroadcastScreen ("SETTINGS_SCREEN");

		// The lambda is kept in a field so OnDisable can pass this same delegate instance to
		// Unsubscribe.
		popUpDelegate = (popUpModel) => {
			onPopUpRequest (popUpModel);
		};
		PubSub.Subscribe (PubSubSubscriptionsType.POP_UP, popUpDelegate);
	}

	void OnDisable ()
	{
		PubSub.Unsubscribe (PubSubSubscriptionsType.POP_UP, popUpDelegate);
	}


	#region pop-up callbacks
	public void onPopUpRequest (PopUpModel popUpModel)
	{
		if (popUpModel.popUpType == PopUpType.SETTINGS) {
			enableUserSettingPanel ();
		}
	}
	#endregion

	#region settings
	public void enableUserSettingPanel ()
	{
		// Only the first request instantiates the prefab; later requests reuse the stored
		// component.
		if (userSettingAndFeedbackPanelView == null) {
			userSettingAndFeedbackPanelView = RuntimeObjectGenetor.GenerateAndAssignComponent<UserSettingAndFeedbackPanelView> ("UserSettingsAndFeedbackPanel", transform);
		}
		userSettingAndFeedbackPanelView.enablePanel ();
	}

	#endregion
}
