/*
 * Reacts to Facebook session events published on FB_SESSION_SUBSCRIPTION, but only while enabled.
 * The subscriber callback just stores the payload or raises a flag, and Update does the actual
 * work on the next frame. A first login leads to a merge or a merge prompt plus an email lookup. A
 * later login, or a merge model without shouldMerge, saves a Facebook token and reconnects the
 * socket. Once reconnected, a chain runs in order: achievements, then avatars, then a
 * welcome-bonus check, with the loader shown across the chain. A successful merge turns a stored
 * guest token into a Facebook-typed one.
 */
using UnityEngine;
using Facebook.Unity;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

public class FacebookSessionController : MonoBehaviour {

	/// <summary>
	/// Kept in a field so that OnDisable unsubscribes the same delegate that OnEnable subscribed.
	/// </summary>
	private FbSessionDelegate fbSessionDelegate;

	/// <summary>
	/// Holds the latest login payload. reconnectWithFacebook and mergeUser read its token, so it
	/// must be set before either runs. The merge branch in Update overwrites it with the merge
	/// model's copy.
	/// </summary>
	private FacebookLoginSuccessModel fbLoginSuccessModel;

	private MergeUserModel mergeUserModel;

	private bool fbLoginSuccess = false;

	private bool fbLogoutSuccess = false;

	private bool shouldProcessMerge = false;


	public FacebookSessionController () {
	}

	private void OnEnable() {
		fbSessionDelegate = new FbSessionDelegate(onFbSessionDelegate);
		PubSub.Subscribe (PubSubSubscriptionsType.FB_SESSION_SUBSCRIPTION, fbSessionDelegate);
	}

	/// <summary>
	/// Work runs in a fixed order each frame: login, logout, merge, then processMerge. Each flag is
	/// cleared after use. If two events of the same kind arrive before one Update, the later
	/// payload replaces the earlier one, so only one is handled.
	/// </summary>
	void Update() {
		if (fbLoginSuccess) {
			processFbLoginSuccessModel (fbLoginSuccessModel);
			fbLoginSuccess = false;
		}

		if (fbLogoutSuccess) {
			PersistantPlayerPref.instance.DeleteFBToken ();
			reconnectAfterLogout ();
			fbLogoutSuccess = false;
		}

		if (mergeUserModel != null) {
			if (mergeUserModel.shouldMerge) {
				fbLoginSuccessModel = mergeUserModel.fbLoginSuccessModel;
				mergeUser ();
			} else {
				reconnectWithFacebook ();
			}
			mergeUserModel = null;
		}

		if (shouldProcessMerge) {
			processMerge ();
			shouldProcessMerge = false;
		}
	}

	private void onFbSessionDelegate(FbSessionModel fbSessionModel) {
		if (fbSessionModel == null) {
			return;
		}

		// Events of any other type are ignored. The payload cast assumes each type carries its
		// matching model.
		if (fbSessionModel.fbSessionType == FbSessionType.LOGIN_SUCCESS) {
			fbLoginSuccessModel = (FacebookLoginSuccessModel)fbSessionModel.data;
			fbLoginSuccess = true;
		} else if (fbSessionModel.fbSessionType == FbSessionType.LOGOUT_SUCCESS) {
			fbLogoutSuccess = true;
		} else if (fbSessionModel.fbSessionType == FbSessionType.MERGE) {
			mergeUserModel = (MergeUserModel)fbSessionModel.data;
		}
	}

	/// <summary>
	/// For example, isNewUser true with isFirstLogin true merges at once and fetches the email.
	/// isNewUser false with isFirstLogin true fetches the email and shows the merge prompt instead.
	/// When isFirstLogin is false, both cases just reconnect.
	/// </summary>
	private void processFbLoginSuccessModel(FacebookLoginSuccessModel fbLoginSuccessModel) {
		if (fbLoginSuccessModel.isNewUser) {
			if (fbLoginSuccessModel.isFirstLogin) {
				mergeUser ();
				FetchFBUserDetails ();
			} else {
				reconnectWithFacebook ();
			}
		} else {
			if (fbLoginSuccessModel.isFirstLogin) {
				FetchFBUserDetails ();
				PopUpUpdates.BroadcastShowMergerUserView (new MergeUserModel (fbLoginSuccessModel));
			} else {
				reconnectWithFacebook ();
			}
		}
	}


	private void reconnectWithFacebook() {
		// The token is saved as FACEBOOK type before the disconnect starts.
		AuthToken authToken = new AuthToken(fbLoginSuccessModel.token, AuthTokenType.FACEBOOK);
		PersistantPlayerPref.instance.SaveAuthToken (authToken);
		reconnectSocket ();
	}


	private void reconnectAfterLogout () {
		Debug.Log("Doing Socket Connect After Logout");
		reconnectSocket ();
	}


	private void reconnectSocket() {


		Debug.Log ("Reconnecting socket");
		// The handler is attached before Disconnect so that it is already registered when the new
		// connection completes. Every call adds one handler, and onConnectionDone removes one.
		NetworkManager.instance.onConnectionDone += new NetworkManager.ConnectionDone (onConnectionDone);
		NetworkManager.instance.disconnectionUIType = NetworkDisconnectionUIType.LOADER;
		NetworkManager.instance.Disconnect ();

	}
			
	public void onConnectionDone() {
		Debug.Log ("New Socket Connected");
		// Removal works even though this is a new delegate instance, because delegate equality
		// compares the target and the method.
		NetworkManager.instance.onConnectionDone -= new NetworkManager.ConnectionDone (onConnectionDone);
		ProgressLoadingUpdates.BroadcastShowMessage ();
		// Error and timeout both go to the same handler, which goes on as a success does; the
		// achievements screen asks again when it opens.
		new LobbyGetAchievementsDetails ().getLobbyAchievementsDetails (onAchievementsDetailsFetched, onAchievementsDetailsFetchError, onAchievementsDetailsFetchError);
	}


	private void onAchievementsDetailsFetched(ChannelResponse resp) {
		// Clearing the flag before the avatar request means the avatars count as unfetched until
		// onAvatarsFetched sets it again.
		MainModel mainModel = MainUpdates.instance.mainModel;
		mainModel.hasFetchedAvatars = false;

		new FetchAvatarsApi().getAllAvatars(null, onAvatarsFetched, onAvatarsFetchError, onAvatarsFetchError);
	}


	private void onAvatarsFetched(ChannelResponse resp) {
		ProgressLoadingUpdates.BroadcastHideMessage ();

		MainModel mainModel = MainUpdates.instance.mainModel;
		mainModel.hasFetchedAvatars = true;

		checkForWelcomeBonus ();
	}

	/// <summary>
	/// Ends the chain as a fetch does, with the avatars left unfetched, so the avatar screen asks
	/// again when it opens.
	/// </summary>
	private void onAvatarsFetchError(ChannelResponse resp) {
		MainModel mainModel = MainUpdates.instance.mainModel;
		mainModel.hasFetchedAvatars = false;
		ProgressLoadingUpdates.BroadcastHideMessage ();
		checkForWelcomeBonus ();
	}

	private void onAchievementsDetailsFetchError(ChannelResponse resp) {
		onAchievementsDetailsFetched (resp);
	}

	private void checkForWelcomeBonus() {
		// The bonus view is broadcast only when MainUpdates reports a new user.
		bool shouldShowWelcomeBonus = MainUpdates.instance.isNewUser ();
		if (shouldShowWelcomeBonus) { 
			PopUpUpdates.BroadcastShowWelcomeBonusView ();
		}
	}


	private void mergeUser() {
		// The loader shown here is hidden by whichever of the three callbacks fires.
		ProgressLoadingUpdates.BroadcastShowMessage ();
		ClientChannelEvent clientChannelEvent = SocialChannel.mergeUser (fbLoginSuccessModel.token, fbLoginSuccessModel.isNewUser);
		new MergeUserApi ().sendMergeUserEvent (clientChannelEvent, onMergeSuccess, onMergeError, onMergeTimeout);
	}

	private void onMergeSuccess(ChannelResponse resp) {
		Debug.Log ("Merge Success " + resp);

		// The leave event and hiding the loader happen whatever the reply says. Only a true
		// data["success"] schedules processMerge for the next Update.
		PubSub.Broadcast (PubSubSubscriptionsType.CLIENT_CHANNEL_EVENT, SocialChannel.leave ());
		ProgressLoadingUpdates.BroadcastHideMessage ();

		JObject channelResp = resp.data;
		if ((bool)channelResp ["success"]) {
			shouldProcessMerge = true;

		}
	}

	private void onMergeError(ChannelResponse resp) {
		Debug.LogError ("Merge Error : " + resp.data);
		ProgressLoadingUpdates.BroadcastHideMessage ();
	}


	private void onMergeTimeout(ChannelResponse resp) {
		Debug.LogError ("Merge Timeout : " + resp.data);
		ProgressLoadingUpdates.BroadcastHideMessage ();
	}


	/// <summary>
	/// Only a GUEST token is changed. The guest entry is deleted, and the same token string is
	/// saved again as FACEBOOK. A token of any other type is left as it is.
	/// </summary>
	private void processMerge() {
		AuthToken authToken = PersistantPlayerPref.instance.FetchAuthToken ();
		if (authToken.tokenType == AuthTokenType.GUEST) {
			PersistantPlayerPref.instance.DeleteGuestToken ();
			AuthToken newAuthToken = new AuthToken (authToken.token, AuthTokenType.FACEBOOK);
			PersistantPlayerPref.instance.SaveAuthToken (newAuthToken);
		}
	}



	void OnDisable() {
		PubSub.Unsubscribe (PubSubSubscriptionsType.FB_SESSION_SUBSCRIPTION, fbSessionDelegate);
	}
	private void FetchFBUserDetails(){

		// Requests the email field from the Graph API /me endpoint and sends the result to
		// FetchProfileCallback.
		FB.API ("/me?fields=email", HttpMethod.GET, FetchProfileCallback, new Dictionary<string, string> ());

	}
	void FetchProfileCallback(IGraphResult result){
		try{
			var fbUserDetails = JsonConvert.DeserializeObject<FBUserDetails> (result.RawResult.ToString ());
			Debug.Log ("Email : " + fbUserDetails.email+" ID :"+ fbUserDetails.facebookId);
			// Either value is enough. A result with an id but no email still sends the event,
			// carrying the null or empty email.
			if (!string.IsNullOrEmpty (fbUserDetails.email) || !string.IsNullOrEmpty (fbUserDetails.facebookId)) {
				GAUpdates.BroadcastNewFbLoginSuccessEvent (fbUserDetails.email, fbUserDetails.facebookId);

			}
		}catch(Exception e){
			// Parse failures are logged here and no event is sent.
			Debug.LogError ("Exception on Fetch FB EmailId : " + e);
		}
	}
}
