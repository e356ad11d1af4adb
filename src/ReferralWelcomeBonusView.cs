/*
 * Coordinates the welcome-bonus popup. On every scene change, and after a failed or timed-out
 * claim, it asks for the welcome-bonus view if MainUpdates reports a new user. A POP_UP request of
 * type WELCOME_BONUS is stored. On the next Update, a panel is generated under this transform and
 * enabled with that model. The panel calls back onClaimWelcomeBonusClicked, which sends the claim
 * and shows a progress message until any reply.
 */
using UnityEngine;
using System;

public class ReferralWelcomeBonusView : MonoBehaviour
{
	private ReferralWelcomeBonusPanelView referralWelcomeBonusPanelView;

	private PopUpDelegate popUpDelegate;

	private SceneChangeDelegate sceneChangeDelegate;

	private ReferralWelcomeBonusPopUpModel lastWelcomeBonusModel;
	void OnEnable ()
	{
		sceneChangeDelegate = new SceneChangeDelegate (onSceneChange);
		PubSub.Subscribe (PubSubSubscriptionsType.SCENE_CHANGE, sceneChangeDelegate);
		
		popUpDelegate = new PopUpDelegate (onPopUpRequest);
		PubSub.Subscribe (PubSubSubscriptionsType.POP_UP, popUpDelegate);
	}

	void OnDisable ()
	{
		PubSub.Unsubscribe (PubSubSubscriptionsType.POP_UP, popUpDelegate);
	}

	private void Update ()
	{
		if (lastWelcomeBonusModel != null) {
			
			// A panel is generated for each pending request rather than reused.
			referralWelcomeBonusPanelView = RuntimeObjectGenetor.GenerateAndAssignComponent<ReferralWelcomeBonusPanelView> ("Referral&WelcomeBonusPanelView", transform);

			enableWelcomeBonusPanel (lastWelcomeBonusModel);
			lastWelcomeBonusModel = null;
		}
	}

	private void onSceneChange (String sceneName)
	{
		// The scene name is ignored; every scene change triggers the new-user check.
		checkForWelcomeBonus ();
	}

	public void onPopUpRequest (PopUpModel popUpModel)
	{
		if (popUpModel.popUpType == PopUpType.WELCOME_BONUS) {

			lastWelcomeBonusModel = (ReferralWelcomeBonusPopUpModel)popUpModel.data;
		}
	}


	public void onClaimWelcomeBonusClicked ()
	{
		ProgressLoadingUpdates.BroadcastShowMessage ();
		WelcomeBonusClaimApi welcomeBonusClaimApi = new WelcomeBonusClaimApi ();
		welcomeBonusClaimApi.sendWelcomeBonusClaimEvent (BonusChannel.claimWelcomeBonus (), new Action<ChannelResponse> (onClaimSuccess),
			new Action<ChannelResponse> (onClaimError),
			new Action<ChannelResponse> (onClaimTimeout));	
	}

	private void onClaimSuccess (ChannelResponse resp)
	{
		// Success only hides the progress message and does not re-check.
		ProgressLoadingUpdates.BroadcastHideMessage ();
	}

	private void onClaimError (ChannelResponse resp)
	{
		ProgressLoadingUpdates.BroadcastHideMessage ();
		// Running the check again lets a new user see the offer again after a failed claim.
		checkForWelcomeBonus ();
	}

	private void onClaimTimeout (ChannelResponse resp)
	{
		ProgressLoadingUpdates.BroadcastHideMessage ();
		checkForWelcomeBonus ();
	}

	public void enableWelcomeBonusPanel (ReferralWelcomeBonusPopUpModel lastWelcomeBonusModel)
	{
		referralWelcomeBonusPanelView.enable (lastWelcomeBonusModel, this);
	}

	public void disableWelcomeBonusPanel ()
	{
		referralWelcomeBonusPanelView.disable ();
	}

	private void checkForWelcomeBonus ()
	{
		bool isNewUser = MainUpdates.instance.isNewUser ();
		if (isNewUser) {
			PopUpUpdates.BroadcastShowWelcomeBonusView ();
		}
	}
}
