/*
 * Shows the share-bonus amount on the invite button and runs the invite flow. A click shares an
 * app link to Facebook. The first click builds a short Branch link, and later clicks reuse it.
 * BONUS updates from PubSub refresh the label and the image used for a new link. When the Facebook
 * share ends without cancel or error, one invite is reported to the server. A progress message is
 * shown while that request runs, and the reply shows a bonus or an error snackbar.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;
using Newtonsoft.Json.Linq;
public class InviteFriendsButtonView : MonoBehaviour
{
	public Text bonusChipsText;
	/// <summary>
	/// Kept in a field so OnDisable unsubscribes the same delegate instance that OnEnable
	/// subscribed.
	/// </summary>
	private BonusDelegate bonusDelegate;

	/// <summary>
	/// Empty until a short link has been created. Once set, clicks share it directly and no new
	/// link is built.
	/// </summary>
	private string inviteFriendAppURL;
	private string inviteFriendImageURL = "https://images.example/facebook_invite.jpg";

	void OnEnable ()
	{
		FacebookController.onFeedShareDone += (onFeedShareDone);
		bonusDelegate = new BonusDelegate (onBonusUpdate);
		PubSub.Subscribe (PubSubSubscriptionsType.BONUS, bonusDelegate);
	}

	void OnDisable ()
	{
		FacebookController.onFeedShareDone -= (onFeedShareDone);
		PubSub.Unsubscribe (PubSubSubscriptionsType.BONUS, bonusDelegate);
	}

	public void onInviteFriendsClicked ()
	{
		GAUpdates.BroadcastLobbyAppInviteClickedEvent ();
		EffectsUpdates.BroadcastButtonClickSound ();
		// An empty link means no link exists yet or the last attempt failed, so a new link is
		// requested. In that case the share happens in the link callback, not here.
		if (string.IsNullOrEmpty (inviteFriendAppURL)) {
			BranchLinkCreatorObject inviteClicked = BranchInvitation.inviteFriendThroughFacebook ("Poker Square", "Play to win upto 50 million chips", inviteFriendImageURL);
			generateLinkAndInviteFriends (inviteClicked);
		} else {
			shareAppWithFriends ();
		}
		// Sent on every click, whether or not a link is available or the share goes ahead.
		BranchEvent.sendEvent ("Invite From Lobby");
	}

	private void generateLinkAndInviteFriends (BranchLinkCreatorObject creatorObject)
	{
		// Asynchronous. On an error or an empty url nothing is shared and the cached link stays
		// empty, so the next click tries again.
		Branch.getShortURL (creatorObject.universalObject, creatorObject.linkProperties, delegate(string url, string error) {
			if (error == null && !string.IsNullOrEmpty (url)) {
				inviteFriendAppURL = url;
				shareAppWithFriends ();
			}
		});
	}

	private void shareAppWithFriends ()
	{
		Debug.Log ("The Share URL is " + inviteFriendAppURL);
		FacebookController.instance.PublishFacebook (inviteFriendAppURL, "Poker Square", "Cash Games and Sit & Go Tournaments", "Play to win upto 50 million chips");
	}




	// Bonus

	public void onBonusUpdate (UserBonusModel userBonusModel)
	{
		// Updates without share-bonus data are ignored, leaving the label and image as they were.
		if (userBonusModel == null || userBonusModel.shareBonusModel == null) {
			return;
		}
		renderInviteFriendsButtonView (userBonusModel.shareBonusModel);
		// Only affects links created after this point; an already cached link keeps its old image.
		inviteFriendImageURL = userBonusModel.shareBonusModel.shareImageURL;
	}




	// APP INVITES

	public void onFeedShareDone (IShareResult result)
	{
		// Cancel is checked first, so a cancelled result that also carries an error is counted as
		// cancelled.
		if (result.Cancelled) {
			GAUpdates.BroadcastFbAppInviteCancelledEvent ();
		} else if (string.IsNullOrEmpty (result.Error)) {
			GAUpdates.BroadcastFbAppInviteSuccessEvent ();
			// A successful share counts as one invite.
			onAppInviteDone (1);
		} else {
			Debug.LogError ("Error : FB Share Result \n" + result.RawResult);
		}
	}

	private void onAppInviteDone (long count)
	{
		ProgressLoadingUpdates.BroadcastShowMessage ();
		FBAppInviteApi fBAppInviteApi = new FBAppInviteApi ();
		// Each of the three callbacks hides the progress message shown above.
		fBAppInviteApi.sendFBAppInviteEvent (SocialChannel.appInvite (count), new Action<ChannelResponse> (onAppInviteResp),
			new Action<ChannelResponse> (onAppInviteError),
			new Action<ChannelResponse> (onAppInviteTimeout));
	}

	private void onAppInviteResp (ChannelResponse resp)
	{
		ProgressLoadingUpdates.BroadcastHideMessage ();
		JObject result = resp.data;
		bool success = (bool)result ["success"];
		if (success) {
			Debug.Log ("Facebook App Invite Reply Success: " + resp.data);
			BonusUpdates.BroadcastBonusReceivedSnackbarMessage (new BonusSnackbarModel (BonusSnackbarType.FACEBOOK_APP_INVITE));
		} else {
			Debug.LogError ("Facebook App Invite Reply Failure: " + resp.data);
			BonusUpdates.BroadcastUnknownErrorSnackbarMessage ();
		}
	}

	public void onAppInviteError (ChannelResponse response)
	{
		Debug.LogError ("App Invite Error Error: " + response.data);
		ProgressLoadingUpdates.BroadcastHideMessage ();
		BonusUpdates.BroadcastUnknownErrorSnackbarMessage ();
	}

	public void onAppInviteTimeout (ChannelResponse response)
	{
		Debug.Log ("App Invite Timeout: " + response.data);
		ProgressLoadingUpdates.BroadcastHideMessage ();
		BonusUpdates.BroadcastUnknownErrorSnackbarMessage ();
	}




	// SET COMPONENTS UP

	public void enableInviteFriendsButton ()
	{
		gameObject.SetActive (true);
	}


	public void disableInviteFriendsButton ()
	{
		gameObject.SetActive (false);
	}

	public void renderInviteFriendsButtonView (ShareBonusModel shareBonusModel)
	{
		if (shareBonusModel == null) {
			return;
		}
		// Example: chips 5000 and golds 3 take the first branch. Golds 0 or null fall through to
		// the chips-only text. Chips null clears the label even when golds are set.
		if (shareBonusModel.chips != null && shareBonusModel.golds != null && shareBonusModel.golds > 0) {
			RenderTextView (bonusChipsText, "$" + NumberWithComma.Format (shareBonusModel.chips.Value) + " Chips & " + shareBonusModel.golds.Value + "Gold");
		} else if (shareBonusModel.chips != null) {
			RenderTextView (bonusChipsText, "$" + NumberWithComma.Format (shareBonusModel.chips.Value) + " Chips");
		} else {
			RenderTextView (bonusChipsText, null);
		}

	}

	private void RenderTextView (Text text, string message)
	{
		// A missing label raises NullTextLabelException, which is swallowed so the caller carries
		// on.
		try {
			TextView.Render (text, message);
		} catch (NullTextLabelException) {

		}
	}
}
