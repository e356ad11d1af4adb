/*
 * Keeps the profile's Facebook login and logout buttons in step with the session. OnEnable shows
 * one button based on the current login state, subscribes to session messages and the logout
 * event, and wires the clicks. A login-success message only sets a flag, and Update swaps the
 * buttons on the next frame. Logout success swaps them directly and broadcasts it onward.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserProfileFacebookConnectView : MonoBehaviour {

	/// <summary>
	/// The facebook login button.
	/// </summary>
	public Button facebookLoginButton;
	public Button facebookLogoutButton;

	private FbSessionDelegate fbSessionDelegate;
	/// <summary>
	/// Set by the session handler and cleared in Update right after the buttons are swapped.
	/// </summary>
	private bool fbLoginSuccess;

	void OnEnable()
	{
		if (FacebookController.isLoggedIn()) {
			facebookLoginButton.gameObject.SetActive (false);
			facebookLogoutButton.gameObject.SetActive (true);
		} else {
			facebookLoginButton.gameObject.SetActive (true);
			facebookLogoutButton.gameObject.SetActive (false);
		}
		fbSessionDelegate = new FbSessionDelegate (onFbSessionDelegate);
		PubSub.Subscribe (PubSubSubscriptionsType.FB_SESSION_SUBSCRIPTION, fbSessionDelegate);
		FacebookController.onFacebookLogoutSuccess += new FacebookController.FacebookLogoutSuccess (onFacebookLogoutSuccess);
		addFacebookButtonListeners ();
	}

	void OnDisable()
	{
		// A newly built delegate still detaches the handler, because delegates with the same
		// target and method compare equal.
		FacebookController.onFacebookLogoutSuccess -= new FacebookController.FacebookLogoutSuccess (onFacebookLogoutSuccess);
		PubSub.Unsubscribe (PubSubSubscriptionsType.FB_SESSION_SUBSCRIPTION, fbSessionDelegate);
	}

	void Update()
	{
		if (fbLoginSuccess) {
			facebookLoginButton.gameObject.SetActive (false);
			facebookLogoutButton.gameObject.SetActive (true);
			fbLoginSuccess = false;
		}
	}

	private void onFbSessionDelegate(FbSessionModel fbSessionModel)
	{
		if (fbSessionModel == null) {
			return;
		}
		if (fbSessionModel.fbSessionType == FbSessionType.LOGIN_SUCCESS) {
			fbLoginSuccess = true;
		}
	}

	/// <summary>
	/// Adds the facebook button listeners.
	/// </summary>
	private void addFacebookButtonListeners()
	{
		// Clearing first keeps repeated enables from stacking duplicate listeners.
		facebookLoginButton.onClick.RemoveAllListeners();
		facebookLoginButton.onClick.AddListener(onFBLoginClicked);
		facebookLogoutButton.onClick.RemoveAllListeners();
		facebookLogoutButton.onClick.AddListener(onFBLogoutClicked);
	}

	/// <summary>
	/// Method when clicked on Login button.
	/// </summary>
	private void onFBLoginClicked()
	{
		EffectsUpdates.BroadcastButtonClickSound ();
		// The buttons change only when a LOGIN_SUCCESS session message arrives later.
		PopUpUpdates.BroadcastShowFBConnectView ();
	}

	private void onFBLogoutClicked()
	{
		EffectsUpdates.BroadcastButtonClickSound ();
		GAUpdates.BroadcastUserProfileFbLogoutClickedEvent ();
		FacebookController.logout ();
	}

	public void onFacebookLogoutSuccess()
	{
		facebookLogoutButton.gameObject.SetActive (false);
		facebookLoginButton.gameObject.SetActive (true);
		FacebookSessionUpdates.BroadcastLogoutSuccess ();
	}
}
