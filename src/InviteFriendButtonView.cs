/*
 * Handles the lobby invite button. After the click sound and a 0.2 s delay, it either opens the
 * invite popup or sends the invite directly and logs it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class InviteFriendButtonView : MonoBehaviour {

	public Button inviteFriendButton;
	void OnEnable() {
		addButtonListener ();
	}

	void addButtonListener() {
		inviteFriendButton.onClick.RemoveAllListeners ();
		inviteFriendButton.onClick.AddListener (() => {
			onInviteFriendButtonClicked ();
		});
	}

	void onInviteFriendButtonClicked() {
		EffectsUpdates.BroadcastButtonClickSound ();
		Invoke ("executeButtonAction", 0.2f);
	}

	void executeButtonAction() {

		MainModel mainModel = MainUpdates.instance.mainModel;

		bool disabled = mainModel.isPopupDisabled;

		ReferralBonusModel referralBonusModel = mainModel.userBonusModel.referralBonusModel;
		// The popup is used only when the user has a referral bonus model and popups aren't
		// disabled. Otherwise the invite, the "Invite From Lobby" event and an analytics event
		// tagged with the active scene name go out directly.
		if (referralBonusModel != null && disabled == false) {
			PopUpUpdates.BroadcastShowInvitePopUpView (null);
		} else {
			BranchInvitation.inviteFriendThroughLobby ();
			BranchEvent.sendEvent ("Invite From Lobby");
			DeltaDNAMAEvents.BroadcastShareAndInviteClickedEvent (SceneManager.GetActiveScene ().name);
		}
		CancelInvoke ("executeButtonAction");
	}
}
