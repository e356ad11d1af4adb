/*
 * Fills and runs the welcome-bonus panel. enable shows either the referral or the welcome message,
 * and shows each welcome and first-Facebook-connect chip and gold amount that is set and nonzero.
 * It also binds the two buttons to the given model. In the referral case, the referred reward
 * comes from the main model's credit entries multiplied by the per-credit bonus. Either button
 * redeems the model's referred credits, if any, and hides the panel. The redeem reply schedules a
 * credit refresh one second later.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json.Linq;

public class ReferralWelcomeBonusPanelView : MonoBehaviour
{
	public Text welcomeBonusChipsValue;
	public Text welcomeBonusGoldValue;
	public Text facebookBonusChipsValue;
	public Text facebookBonusGoldValue;
	public GameObject welcomeBonusChipsView;
	public GameObject welcomeBonusGoldView;
	public GameObject facebookBonusChipsView;
	public GameObject facebookBonusGoldView;

	public Text referredChips;
	public Text referredGolds;
	public GameObject referredBonusChipsView;
	public GameObject referredBonusGoldView;
	public GameObject referredBonusMessageView;
	public GameObject welcomeBonusMessageView;

	public Button guestLoginButton;
	public Button facebookLoginButton;
	/// <summary>
	/// Set by enable; onClaimClicked calls back into it to claim the welcome bonus.
	/// </summary>
	private ReferralWelcomeBonusView referralWelcomeBonusView;
	/// <summary>
	/// Filled by getReferralBonusAmount and read only there.
	/// </summary>
	private List<BranchCreditPointsModel> branchCreditPointsModel;

	public void enable (ReferralWelcomeBonusPopUpModel welcomeBonusModel, ReferralWelcomeBonusView referralWelcomeBonusView)
	{
		this.referralWelcomeBonusView = referralWelcomeBonusView;
		gameObject.SetActive (true);


		if (welcomeBonusModel.showReferralBonusView == true) {
			referredBonusMessageView.SetActive (true);
			welcomeBonusMessageView.SetActive (false);
			// Only fills the referred amounts. If no matching credit entry is found, the referred
			// chip and gold views keep their previous state.
			getReferralBonusAmount ();
		} else {
			referredBonusMessageView.SetActive (false);
			welcomeBonusMessageView.SetActive (true);
		}

		// Example: 0 or null hides the row, while 2500 shows it with "$" and the formatted amount.
		// Gold values are shown as plain numbers without the prefix.
		if (welcomeBonusModel.welcomeBonusFreeChips != null && welcomeBonusModel.welcomeBonusFreeChips != 0) {
			welcomeBonusChipsView.SetActive (true);
			RenderTextView (welcomeBonusChipsValue, "$" + NumberWithComma.Format (welcomeBonusModel.welcomeBonusFreeChips.Value));

		} else {
			welcomeBonusChipsView.SetActive (false);
		}

		if (welcomeBonusModel.welcomeBonusFreeGolds != null && welcomeBonusModel.welcomeBonusFreeGolds != 0) {
			welcomeBonusGoldView.SetActive (true);
			RenderTextView (welcomeBonusGoldValue, welcomeBonusModel.welcomeBonusFreeGolds.Value.ToString ());

		} else {
			welcomeBonusGoldView.SetActive (false);
		}



		if (welcomeBonusModel.firtFbConnectBonusFreeChips != null && welcomeBonusModel.firtFbConnectBonusFreeChips != 0) {

			facebookBonusChipsView.SetActive (true);
			RenderTextView (facebookBonusChipsValue, "$" + NumberWithComma.Format (welcomeBonusModel.firtFbConnectBonusFreeChips.Value));
		}

		else {
			facebookBonusChipsView.SetActive (false);
		}

		if (welcomeBonusModel.firtFbConnectBonusFreeGolds != null && welcomeBonusModel.firtFbConnectBonusFreeGolds != 0) {
			facebookBonusGoldView.SetActive (true);
			RenderTextView (facebookBonusGoldValue, welcomeBonusModel.firtFbConnectBonusFreeGolds.Value.ToString ());

		} else {
			facebookBonusGoldView.SetActive (false);
		}


		// Listeners are cleared before adding, so each button acts only on the model from the
		// latest enable call.
		guestLoginButton.onClick.RemoveAllListeners ();
		guestLoginButton.onClick.AddListener (() => {
			onClaimClicked (welcomeBonusModel);
		});

		facebookLoginButton.onClick.RemoveAllListeners ();
		facebookLoginButton.onClick.AddListener (() => {
			onFacebookLoginClicked (welcomeBonusModel);
		});



	}

	public void disable ()
	{
		gameObject.SetActive (false);
	}

	public void onClaimClicked (ReferralWelcomeBonusPopUpModel welcomeBonusModel)
	{
		UserProfileMAEvents.BroadcastUserClaimedWelcomeBonusMAEvent ();
		EffectsUpdates.BroadcastButtonClickSound ();
		// The claim request goes through the parent view, which shows and hides the progress
		// message.
		referralWelcomeBonusView.onClaimWelcomeBonusClicked ();
		if (welcomeBonusModel.referredCredits != null) {
			// Credits are redeemed from the "referred_acting_users" bucket, the same bucket that
			// getReferralBonusAmount reads.
			onRedeemReferredCredits (welcomeBonusModel.referredCredits.Value, "referred_acting_users");
		}


		disable ();
	}

	public void onFacebookLoginClicked (ReferralWelcomeBonusPopUpModel welcomeBonusModel)
	{
		EffectsUpdates.BroadcastButtonClickSound ();
		// Login is started without waiting for it, and the redeem and hiding follow right away.
		// The welcome-bonus claim is not sent from this path.
		FacebookController.instance.login ();

		if (welcomeBonusModel.referredCredits != null) {
			onRedeemReferredCredits (welcomeBonusModel.referredCredits.Value, "referred_acting_users");
		}
		disable ();
	}

	private void RenderTextView (Text text, string message)
	{
		// Swallows NullTextLabelException so a missing label does not stop the remaining views
		// from being filled.
		try {
			TextView.Render (text, message);
		} catch (NullTextLabelException) {

		}
	}



	private void getReferralBonusAmount ()
	{
		// Any exception, such as a missing model along the path below, ends the scan silently.
		// Views updated before it keep their new state.
		try {
			MainModel mainModel = MainUpdates.instance.mainModel;
			branchCreditPointsModel = mainModel.branchRedeemPointsModel.branchCreditPointsModel;
			if (branchCreditPointsModel.Count > 0) {
				
				foreach (BranchCreditPointsModel creditPointsModel in branchCreditPointsModel) {
					// Each matching entry overwrites the texts, so when there are several entries
					// the last one wins.
					if ((!string.IsNullOrEmpty (creditPointsModel.bucket)) && (creditPointsModel.bucket == "referred_acting_users") && (creditPointsModel.credits > 0)) {
						
						// Example: 3 credits with a per-credit bonus of 1000 chips and 5 golds
						// gives 3000 chips and 15 golds.
						long referredChipsAmount = getBranchReferredChips (creditPointsModel.credits);
						long referredGoldsAmount = getBranchReferredGolds (creditPointsModel.credits);

						if (referredChipsAmount > 0) {
							RenderTextView (referredChips, "$" + NumberWithComma.Format (referredChipsAmount));
							referredBonusChipsView.SetActive (true);
						} else {
							referredBonusChipsView.SetActive (false);
						}

						if (referredGoldsAmount > 0) {
							RenderTextView (referredGolds, referredGoldsAmount.ToString ());
							referredBonusGoldView.SetActive (true);
						} else {
							referredBonusGoldView.SetActive (false);
						}

					}
				}
			}
		} catch {

		}
	}

	private long getBranchReferredChips (int credits)
	{
		// Multiplying int credits by the long per-credit value gives a long. It throws when the
		// per-credit value is null, and getReferralBonusAmount catches that.
		return credits * MainUpdates.instance.mainModel.userBonusModel.referredBonusModel.chips.Value;
	}

	private long getBranchReferredGolds (int credits)
	{
		return credits * MainUpdates.instance.mainModel.userBonusModel.referredBonusModel.golds.Value;
	}

	private void onRedeemReferredCredits (int credits, string bucketType)
	{
		BranchIOPointsRedeemAPI branchCreditsAPI = new BranchIOPointsRedeemAPI ();
		branchCreditsAPI.sendBranchCreditsRedeemEvent (SocialChannel.branchCredits (credits, bucketType), new Action<ChannelResponse> (onUserCreditsRedeemSuccess),
			new Action<ChannelResponse> (onUserCreditsRedeemFailure),
			new Action<ChannelResponse> (onUserCreditsRedeemTimeOut));
	}

	public void onUserCreditsRedeemSuccess (ChannelResponse channelResp)
	{
		Debug.Log ("Branch credits Redeem Success: " + channelResp.data.ToString ());
		JObject result = channelResp.data;
		bool reply = (bool)result ["success"];
		if (reply) {
			// A false reply schedules no refresh, while failure and timeout always schedule one.
			Invoke ("getBranchCreditUpdate", 1);
		}
	}

	public void onUserCreditsRedeemFailure (ChannelResponse channelResp)
	{
		Debug.Log ("Branch credits Redeem Error: " + channelResp.data.ToString ());
		Invoke ("getBranchCreditUpdate", 1);
	}

	public void onUserCreditsRedeemTimeOut (ChannelResponse channelResp)
	{
		Debug.Log ("Branch credits Redeem Timeout: " + channelResp.data.ToString ());
		Invoke ("getBranchCreditUpdate", 1);
	}

	private void getBranchCreditUpdate ()
	{
		BranchIO branchIO = new BranchIO ();
		branchIO.GetReferredUserCreditAmount ();
		// Cancels every pending Invoke on this component, so redeem replies arriving within a
		// second of each other lead to a single refresh.
		CancelInvoke ();
	}

}
