/*
 * Turns Facebook SDK login results into a server login: on SDK success it sends the access token
 * through FBLoginApi, and the server reply either broadcasts the parsed session model or marks a
 * failure. Error, timeout and rejected replies only set a flag; Update then logs out of Facebook
 * and runs the failure path on the next frame. A failure for a new user claims the welcome bonus
 * instead of showing an error snackbar.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System;
using Facebook.Unity;

public class FacebookLoginLogoutController: MonoBehaviour
{

	/// <summary>
	/// Set by a server error, a timeout or a success=false reply; Update logs out, runs the failure
	/// path and clears it.
	/// </summary>
	bool fbLoginError;
	/// <summary>
	/// Set after an accepted server reply; Update calls Branch.logout once and clears it.
	/// </summary>
	bool isFbLoggedIn;

	/// <summary>
	/// Subscriptions follow the component's enabled state and are removed again in OnDisable, so a
	/// disabled controller ignores Facebook events.
	/// </summary>
	void OnEnable ()
	{
		FacebookController.onFacebookLoginError += onFacebookLoginError;
		FacebookController.onFacebookLoginCancelled += onFacebookLoginCancelled;
		FacebookController.onFacebookLoginSuccess += onFacebookLoginSuccess;
		FacebookController.onFacebookLogoutSuccess += onFacebookLogoutSuccess;
	}

	void OnDisable ()
	{
		FacebookController.onFacebookLoginError -= onFacebookLoginError;
		FacebookController.onFacebookLoginCancelled -= onFacebookLoginCancelled;
		FacebookController.onFacebookLoginSuccess -= onFacebookLoginSuccess;
		FacebookController.onFacebookLogoutSuccess -= onFacebookLogoutSuccess;
	}

	/// <summary>
	/// Failure is handled before the logged-in flag; each flag is cleared after its work, so each
	/// set triggers one pass.
	/// </summary>
	void Update ()
	{
		if(fbLoginError) {
			FacebookController.logout ();
			onFacebookLoginFailure ();
			fbLoginError = false;
		}

		if (isFbLoggedIn) {
			Branch.logout ();	
			isFbLoggedIn = false;
		}
	}

	public void onFacebookLoginError (string result)
	{
		onFacebookLoginFailure ();
	}

	public void onFacebookLoginCancelled (string result)
	{
		GAUpdates.BroadcastFbLoginCancelledEvent ();
		onFacebookLoginFailure ();
	}

	/// <summary>
	/// New users get the welcome bonus claim; returning users get the login error snackbar instead.
	/// </summary>
	void onFacebookLoginFailure ()
	{
		if (MainUpdates.instance.isNewUser ()) {
			claimWelcomeBonus ();
		} else {
			SocialLoginUpdates.BroadcastLoginErrorSnackbarMessage ();
		}
	}

	/// <summary>
	/// Without a live socket the Facebook session is dropped at once; FacebookController.logout
	/// fires onFacebookLogoutSuccess, which this class also handles.
	/// </summary>
	public void onFacebookLoginSuccess (ILoginResult result)
	{
		if (NetworkManager.instance.isSocketAlive ()) {
			AccessToken fbAccessToken = FacebookController.FBAccessToken ();
			ClientChannelEvent fbLoginChannelEvent = SocialChannel.facebookLogin (fbAccessToken.TokenString, new DeviceDetails ());
			ProgressLoadingUpdates.BroadcastShowMessage ();
			// false keeps the social channel open after the login reply.
			new FBLoginApi ().sendFBLoginEvent (fbLoginChannelEvent, false, onLoginResp, onFBLoginError, onFBLoginTimeout);
		} else {
			FacebookController.logout ();
		}
	}

	public void onLoginResp(ChannelResponse resp)	{
		ProgressLoadingUpdates.BroadcastHideMessage ();
		JObject respObject = resp.data;
		// onLoginRespSuccess catches its own exceptions, so isFbLoggedIn is set even when parsing
		// the response fails.
		if((bool)respObject["success"]){
			onLoginRespSuccess(resp);
			isFbLoggedIn = true;
		}
		else{
			onLoginRespFailure(resp);
		}
	}

	public void onFBLoginError(ChannelResponse response){
		ProgressLoadingUpdates.BroadcastHideMessage ();
		Debug.LogError ("FB Login Error: " + response.data.ToString ());
		fbLoginError = true;
	}
	
	public void onFBLoginTimeout(ChannelResponse response){
		ProgressLoadingUpdates.BroadcastHideMessage ();
		Debug.Log ("FB Login Timeout: " + response.data.ToString ());
		fbLoginError = true;
	}

	/// <summary>
	/// The "response" field is itself serialised to JSON text and deserialised into the model, then
	/// isNewUser is filled in before the broadcast; any exception is only logged.
	/// </summary>
	void onLoginRespSuccess(ChannelResponse resp) {
		try {
			string response = resp.data["response"].ToString();
			FacebookLoginSuccessModel fbLoginSuccessModel = JsonConvert.DeserializeObject<FacebookLoginSuccessModel> (response); 
			checkAndUpdateFbLoginModelIfNewUser(fbLoginSuccessModel);
			FacebookSessionUpdates.BroadcastLoginSuccess(fbLoginSuccessModel);
		} catch (Exception e) {
			Debug.LogError("Error in facebook login resp "+ e.ToString());
		}
	}

	void checkAndUpdateFbLoginModelIfNewUser(FacebookLoginSuccessModel fbLoginSuccessModel){
		// Overwrites isNewUser with the local new-user state, whatever the server sent.
		fbLoginSuccessModel.isNewUser = MainUpdates.instance.isNewUser(); 
	}

	void onLoginRespFailure(ChannelResponse resp) {
		Debug.LogError("Facebook Login Success False: " + resp.data.ToString());
		fbLoginError = true;
		
	}

	public void onFacebookLogoutSuccess ()
	{
		GAUpdates.BroadcastFbLoggedOutEvent ();
		FacebookSessionUpdates.BroadcastLogoutSuccess ();
		Branch.logout ();
	}
	
	/// <summary>
	/// The progress message shown here is hidden on any of the three outcomes.
	/// </summary>
	void claimWelcomeBonus() {
		ProgressLoadingUpdates.BroadcastShowMessage ();
		new WelcomeBonusClaimApi ().sendWelcomeBonusClaimEvent (BonusChannel.claimWelcomeBonus (), onClaimSuccess, onClaimError, onClaimTimeout);
	}
	
	void onClaimSuccess(ChannelResponse resp) {
		ProgressLoadingUpdates.BroadcastHideMessage ();
	}
	
	void onClaimError(ChannelResponse resp) {
		ProgressLoadingUpdates.BroadcastHideMessage ();
	}
	
	void onClaimTimeout(ChannelResponse resp) {
		ProgressLoadingUpdates.BroadcastHideMessage ();
	}

}
