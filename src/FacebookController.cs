/*
 * Wraps the Facebook Unity SDK in a scene-persistent singleton: Awake starts SDK initialisation
 * once, and each SDK result (init, login, invite, logout, feed share) is forwarded to a static
 * delegate field that other components subscribe to. Because the delegates are static, subscribers
 * need no reference to the instance, but login, invite and share must be called on the instance,
 * while the status checks and logout are static.
 */
using UnityEngine;
using System.Collections.Generic;
using Facebook.Unity;
using System;

public class FacebookController : MonoBehaviour {

	/// <summary>
	/// Read permissions requested by login; filled in from the inspector.
	/// </summary>
	public List<string> permissions;

	public static FacebookController instance;

	public delegate void FacebookInitDone();
	public static FacebookInitDone onFacebookInitDone;

	public delegate void FacebookLoginSuccess(ILoginResult result);
	public static FacebookLoginSuccess onFacebookLoginSuccess;

	public delegate void FacebookLoginCancelled(string result);
	public static FacebookLoginCancelled onFacebookLoginCancelled;

	public delegate void FacebookLoginError(string result);
	public static FacebookLoginError onFacebookLoginError;

	public delegate void FacebookLogoutSuccess();
	public static FacebookLogoutSuccess onFacebookLogoutSuccess;

	public delegate void FacebookAppInviteDone(IAppInviteResult result);
	public static FacebookAppInviteDone onFacebookAppInviteDone;

	public delegate void FeedShareDone(IShareResult result);
	public static FeedShareDone onFeedShareDone;

	/// <summary>
	/// The first instance survives scene loads and starts FB.Init; any later copy destroys its own
	/// GameObject, so the SDK is initialised once.
	/// </summary>
	void Awake(){
		if (instance == null) {
			DontDestroyOnLoad (gameObject);
			FB.Init (onInitComplete, onHideUnity);	
			instance = this;
		} else if (instance != this) {
			Destroy(gameObject);
		}

	}

	/// <summary>
	/// Activates the app on each resume, but only once the SDK has finished initialising, since FB
	/// calls fail before that.
	/// </summary>
	void OnApplicationPause(bool pauseStatus){
		if (!pauseStatus && FB.IsInitialized) {
			FB.ActivateApp ();
		}
	}

	/// <summary>
	/// Called by FB.Init; activates the app and then notifies any subscribers that the SDK is
	/// ready.
	/// </summary>
	public void onInitComplete() {
		FB.ActivateApp ();
		if (onFacebookInitDone != null) {
			onFacebookInitDone ();
		}
	}

	public void onHideUnity(bool isUnityShown){
	}

	public static bool isInitliazed(){
		return FB.IsInitialized;
	}

	public static bool isLoggedIn() {
		return FB.IsLoggedIn;
	}
	
	public  void login() {
		FB.LogInWithReadPermissions (permissions, onLoginDone);
	}

	public static AccessToken FBAccessToken(){
		return AccessToken.CurrentAccessToken;
	}

	/// <summary>
	/// Checks run in order: a non-empty Error wins, then Cancelled, then a non-empty RawResult
	/// counts as success; a result with none of these is only logged and fires no delegate.
	/// </summary>
	public  void onLoginDone(ILoginResult result) {
		if(!string.IsNullOrEmpty(result.Error)) {
			Debug.Log("Error Response:\n" + result.Error);
			if (onFacebookLoginError != null) {
				onFacebookLoginError(result.Error);
			}
		}
		
		else if(result.Cancelled) {
			Debug.Log("Cancelled Response:\n" + result.RawResult);
			if (onFacebookLoginCancelled != null) {
				onFacebookLoginCancelled(result.RawResult);
			}
		}
		
		else if(!string.IsNullOrEmpty(result.RawResult)) {
			Debug.Log("Success Response:\n" + result.RawResult);
			if (onFacebookLoginSuccess != null) {
				onFacebookLoginSuccess (result);
			}
		}
		
		else {
			Debug.Log("Empty Response\n");
		}


	}

	/// <summary>
	/// Both strings go through new Uri, so a malformed URL throws UriFormatException before the
	/// invite dialog opens.
	/// </summary>
	public void InviteFriendsToApp(string appURL,string imageURL){
		Uri appLink = new Uri(appURL);
		Uri previewImageLink = new Uri(imageURL);
		FB.Mobile.AppInvite (appLink, previewImageLink, onAppInviteDone);
	}

	public void onAppInviteDone(IAppInviteResult result){
		if(onFacebookAppInviteDone!=null)
			onFacebookAppInviteDone(result);
	}

	/// <summary>
	/// FB.LogOut is followed at once by the logout delegate, so subscribers run within this same
	/// call.
	/// </summary>
	public static void logout() {
		FB.LogOut ();
		if (onFacebookLogoutSuccess != null) {
			onFacebookLogoutSuccess ();
		}
	}

	public void PublishFacebook(string link,string linkName, string linkCaption, string linkDesc)
	{
		Uri linkUri = new Uri (link);
		// Shares only the link and its text; the remaining feed fields are sent as empty strings
		// or null, and the result goes to feedShareDone.
		FB.FeedShare(string.Empty, linkUri,
		             linkName, linkCaption,
		             linkDesc, null,string.Empty,feedShareDone);
	}

	void feedShareDone(IShareResult result)
	{
		if (onFeedShareDone != null) {
			onFeedShareDone (result);
		}
	}
	
}
