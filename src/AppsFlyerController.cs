using UnityEngine;

/// <summary>
/// Persistent singleton for the install-attribution tracker, started for each signed-in user and
/// stopped when the user changes. No attribution SDK is part of the build, so it keeps and logs
/// which user it tracks.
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
		Debug.Log ("AppsFlyer started for user " + userId);
	}

	public void StopSDK () {
		if (!isStarted) {
			return;
		}
		Debug.Log ("AppsFlyer stopped for user " + customerUserId);
		isStarted = false;
		customerUserId = null;
	}
}
