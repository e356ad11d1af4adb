using UnityEngine;
using DeltaDNA;

/// <summary>
/// Persistent singleton that starts the DeltaDNA analytics SDK for the signed-in user, stops it
/// when the user changes, and registers the device for push notifications. The environment key and
/// the collect and engage URLs are set in the Inspector.
/// </summary>
public class DeltaDNAController : MonoBehaviour {

	public static DeltaDNAController instance;

	public string environmentKey = "";
	public string collectURL = "";
	public string engageURL = "";

	private string currentUserId;

	void Awake () {
		if (instance == null) {
			instance = this;
		} else if (instance != this) {
			Destroy (gameObject);
		}
		DontDestroyOnLoad (gameObject);
	}

	/// <summary>
	/// Every profile update calls this, so a start for the user the SDK already runs for changes
	/// nothing.
	/// </summary>
	public void StartSDK (string userId) {
		if (DDNA.Instance.HasStarted && currentUserId == userId) {
			return;
		}
		currentUserId = userId;
		DDNA.Instance.StartSDK (environmentKey, collectURL, engageURL, userId);
	}

	public void StopSDK () {
		DDNA.Instance.StopSDK ();
		currentUserId = null;
	}

	/// <summary>
	/// Marketing events are held until this is true.
	/// </summary>
	public bool hasInitliazed () {
		return DDNA.Instance.HasStarted;
	}

	/// <summary>
	/// Asks for a push token. Once it comes, it is saved, so the next request only sends it again,
	/// and it goes to analytics.
	/// </summary>
	public void StartPushNotifications () {
		DDNA.Instance.AndroidNotifications.OnDidRegisterForPushNotifications -= onDidRegisterForPushNotifications;
		DDNA.Instance.AndroidNotifications.OnDidRegisterForPushNotifications += onDidRegisterForPushNotifications;
		DDNA.Instance.AndroidNotifications.OnDidFailToRegisterForPushNotifications -= onDidFailToRegisterForPushNotifications;
		DDNA.Instance.AndroidNotifications.OnDidFailToRegisterForPushNotifications += onDidFailToRegisterForPushNotifications;
		DDNA.Instance.AndroidNotifications.RegisterForPushNotifications ();
	}

	private void onDidRegisterForPushNotifications (string token) {
		Debug.Log ("Registered for push notifications: " + token);
		PersistantPlayerPref.instance.SavePushNotificationValue (token);
		PersistantPlayerPref.instance.SaveHasPushNotificationTokenGenerated (true);
		NotificationMAEvents.BroadcastPushTokenMAEvent (token);
	}

	private void onDidFailToRegisterForPushNotifications (string error) {
		Debug.Log ("Push notification registration failed: " + error);
	}
}
