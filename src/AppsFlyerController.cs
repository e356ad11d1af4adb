using UnityEngine;

/// <summary>
/// Persistent singleton that starts the AppsFlyer install-attribution SDK for each signed-in user
/// and stops it when the user changes.
/// </summary>
public class AppsFlyerController : MonoBehaviour {

	public static AppsFlyerController instance;

	private bool isStarted;
	private string customerUserId;

	void Awake () {
		if (instance == null) {
			instance = this;
		} else if (instance != this) {
			Destroy (gameObject);
		}
		DontDestroyOnLoad (gameObject);
	}

	/// <summary>
	/// Every profile update calls this, so a start for the user already tracked changes nothing.
	/// </summary>
	public void StartSDK (string userId) {
		if (isStarted && customerUserId == userId) {
			return;
		}
		customerUserId = userId;
		isStarted = true;
		AppsFlyer.StartSDK (userId);
	}

	public void StopSDK () {
		if (!isStarted) {
			return;
		}
		AppsFlyer.StopSDK ();
		isStarted = false;
		customerUserId = null;
	}
}
