/*
 * Starts the socket connection as soon as the device reports reachability. If the device is
 * offline when asked, it raises a flag, and Update polls every frame until reachability returns,
 * then connects once. Init must be called before a connection succeeds, because the success
 * callback goes to the stored SplashManager.
 */
using UnityEngine;

public class SplashConnectionManager : MonoBehaviour {

	private SplashManager splashManager;
	private bool shouldConnectOnNetworkConnect = false;


	public SplashConnectionManager () {
	}

	public void Init(SplashManager splashManager) {
		this.splashManager = splashManager;
	}

	void Update() {

		if (shouldConnectOnNetworkConnect && isNetworkConnected ()) {
			PhoenixSocketConnectionHandler.instance.ConnectToServer (onSuccessfulSocketConnection);
			// The flag is cleared right after the call, so polling stops and the connection is
			// attempted only once.
			shouldConnectOnNetworkConnect = false;
		}
	}

	public void ConnectToServer() {
		if (isNetworkConnected ()) {
			PhoenixSocketConnectionHandler.instance.ConnectToServer (onSuccessfulSocketConnection);
		} else {
			shouldConnectOnNetworkConnect = true;
		}
	}

	private void onSuccessfulSocketConnection() {
		this.splashManager.onConnectionDone ();
	}

	private bool isNetworkConnected() {
		NetworkReachability reachability = Application.internetReachability;
		// Any value other than NotReachable counts as connected, whether carrier data or local
		// network. Unity's check does not prove the server is reachable.
		return reachability != NetworkReachability.NotReachable;
	}

}
