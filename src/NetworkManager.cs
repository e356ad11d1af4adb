/*
 * Watches device reachability and the socket connection state, and drives reconnection with delays
 * taken from retryTimeList. Awake keeps one persistent instance and polls reachability every two
 * seconds, and a lost network disconnects the socket. A closed socket, or a resume with no live
 * socket, sets a retry flag. Update turns that flag into a delayed DoReconnectToServer call and
 * counts tries, opening the retry view once maxNumTries is reached. A successful reconnect clears
 * isDisconnected and notifies listeners, the optional onConnectionDone callback and the table
 * view.
 */
using UnityEngine;

//Singleton Simple class which checks for internet and maintains the network connection state when app is active or not
public class NetworkManager : MonoBehaviour {

	public NetworkDisconnectionUIType disconnectionUIType;
	public delegate void ConnectionDone();
	public ConnectionDone onConnectionDone;

	public static NetworkManager instance;

	private ServerChannelEventDelegate serverChannelEventDelegate;
	private PhoenixConnectionDelegate	phoenixConnectionDelegate;

	public bool isDisconnected;
	private bool retryToConnectToServer;

	/// <summary>
	/// Delay in seconds before each retry, indexed by numTries; tries past the end of the list wait
	/// 4 seconds.
	/// </summary>
	float[] retryTimeList = new float[]{3,2,4};
	private int numTries;
	public int maxNumTries = 5;
	public NetworkReachability lastReachableNetwork;

	void Awake() {
		if (instance == null) {
			lastReachableNetwork = Application.internetReachability;
			// Only the first instance polls, calling CheckForInternet at once and then every 2
			// seconds.
			InvokeRepeating("CheckForInternet", 0, 2);
			instance = this;
		} else if (instance != this) {
			Destroy (gameObject);
		}
		DontDestroyOnLoad(gameObject);
	}

	void Update() {
		// IsInvoking keeps a single reconnect pending at a time. The flag stays set until
		// DoReconnectToServer clears it, so each retry round schedules exactly one attempt.
		if (retryToConnectToServer && !IsInvoking ("DoReconnectToServer")) {
			Debug.Log ("Current Retries is " + numTries);
			if (numTries >= maxNumTries) {
				Debug.Log ("Enabling Retry PopUp");
				ConnectionRetryView.instance.enableRetryView ();
				isDisconnected = true;
				numTries = 0;
				retryToConnectToServer = false;
				return;
			}
			// Example with maxNumTries 5: requests with numTries 0, 1 and 2 wait 3, 2 and 4
			// seconds, numTries 3 and 4 wait 4 seconds, and the sixth request opens the retry view
			// instead.
			if (numTries <= retryTimeList.Length - 1) {
				Debug.Log ("Will Retry To Connect in " + retryTimeList [numTries] + " seconds");
				Invoke ("DoReconnectToServer", retryTimeList [numTries]);	
			}else{
				Debug.Log ("Will Retry To Connect in 4 seconds");
				Invoke ("DoReconnectToServer", 4);
			}
			numTries++;
		}
	}

	void OnApplicationPause (bool paused) {
		if (!paused) {
			bool isConnected = isNetworkConnected ();
			bool isRetryViewEnabled = ConnectionRetryView.instance.isEnabled ();
			// On resume with a network but a dead socket, a reconnect starts only if no disconnect
			// is already being handled and the retry view is closed.
			if (isConnected && !isSocketAlive () && !isDisconnected && !isRetryViewEnabled) {
				Debug.Log ("Force Retry to connect with new socket after resume since socket is not alive");
				showDisconnectionLoader ();
				isDisconnected = true;
				RetryToConnect ();
			} else if (!isConnected && !isRetryViewEnabled) {
				Debug.Log ("Network is not there Disconnecting Socket");
				isDisconnected = true;
				Disconnect ();
			}
			if (TableUpdates.instance != null) {
				TableUpdates.instance.CheckToFetchGameplayState ();
			}
		}
	}

	void OnEnable () {

		phoenixConnectionDelegate = new PhoenixConnectionDelegate(onPhoenixConnectionUpdate);
		PubSub.Subscribe (PubSubSubscriptionsType.PHOENIX_CONNECTION, phoenixConnectionDelegate);

		serverChannelEventDelegate = new ServerChannelEventDelegate(onChannelEvent);
		PubSub.Subscribe (PubSubSubscriptionsType.SERVER_CHANNEL_EVENT, serverChannelEventDelegate);
	}

	public void onChannelEvent (ServerChannelEvent response) {
		if (response.eventType == ServerChannelEventType.HeartbeatReply) {
		}
	}

	void OnDisable () {
		PubSub.Unsubscribe(PubSubSubscriptionsType.PHOENIX_CONNECTION, phoenixConnectionDelegate);
		PubSub.Unsubscribe(PubSubSubscriptionsType.SERVER_CHANNEL_EVENT, serverChannelEventDelegate);
	}

	public void onPhoenixConnectionUpdate (PhoenixConnectionModel phoenixConnectionModel) {
		Debug.Log ("PhoenixConnectionState :" + phoenixConnectionModel.connectionState);
		switch (phoenixConnectionModel.connectionState) {
		// A successful connection resets the try counter, so the next drop starts again from the
		// first delay.
		case PhoenixConnectionState.CONNECTION_SUCCESS:
			numTries = 0;
			break;
		// Only CLOSED starts a retry round; DISCONNECTED just shows the loader or snackbar.
		case PhoenixConnectionState.CLOSED:
			showDisconnectionLoader ();
			RetryToConnect ();
			break;

		case PhoenixConnectionState.DISCONNECTED:
			showDisconnectionLoader ();
			break;
		}
	}

	private void showDisconnectionLoader() {
		if (disconnectionUIType == NetworkDisconnectionUIType.LOADER) {
			ProgressLoadingUpdates.BroadcastShowMessage ();
		} else {
			NetworkConnectionUpdates.BroadcastConnectionRetrying ();
		}
	}

	private void CheckForInternet () {
		// isNetworkConnected also updates lastReachableNetwork, so a change of network type counts
		// as disconnected for one poll.
		if (!isDisconnected && !isNetworkConnected ()) {
			Disconnect ();
		}
	}

	public void onRetryPressed () {
		Debug.Log ("Will Retry to connect");
		numTries = 0;
		showDisconnectionLoader ();
		RetryToConnect ();
	}

	public void Disconnect () {
		Debug.Log ("Disconnecting from server");
		PhoenixSocketConnectionHandler.instance.Disconnect(null);
		isDisconnected = true;
	}

	private void RetryToConnect () {
		// A second call while a round is already pending changes nothing.
		if (!retryToConnectToServer) {
			Debug.Log ("Retry to Connect Back to Server");
			retryToConnectToServer = true;
			isDisconnected = true;
		}
	}

	private void DoReconnectToServer () {
		Debug.Log ("Retrying to Connect to Server");
		PhoenixSocketConnectionHandler.instance.ConnectToServer (onSuccessfulSocketConnectionAfterDisconnect);
		// Clearing the flag lets the next CLOSED update start a new round. numTries is kept until
		// a success, the retry view or a retry press resets it.
		retryToConnectToServer = false;
	}

	private void onSuccessfulSocketConnectionAfterDisconnect () {
		Debug.Log ("Socket Connected After Disconnect");
		lastReachableNetwork = Application.internetReachability;
		// After the first reconnect, later disconnections are shown as a snackbar instead of the
		// loader.
		disconnectionUIType = NetworkDisconnectionUIType.SNACKBAR;
		ProgressLoadingUpdates.BroadcastHideMessage ();
		NetworkConnectionUpdates.BroadcastConnected ();
		if (onConnectionDone != null) {
			onConnectionDone.Invoke ();
		}
		if (TableUpdates.instance != null) {
			TableUpdates.instance.onNetworkConnected();
		}
		isDisconnected = false;
	}

	private bool isNetworkConnected () {
		bool isConnected = true;
		NetworkReachability currentReachableNetwork = Application.internetReachability;
		// Connected only if the network is LAN or carrier data and the same as at the last check.
		// Example: last LAN and now carrier data gives false once, and the next poll, still on
		// carrier data, gives true.
		if ((currentReachableNetwork == NetworkReachability.ReachableViaLocalAreaNetwork || currentReachableNetwork == NetworkReachability.ReachableViaCarrierDataNetwork) && lastReachableNetwork == currentReachableNetwork) {
			isConnected = true;
		} else {
			isConnected = false;
		}
		lastReachableNetwork = currentReachableNetwork;
		return isConnected;
	}

	public bool isSocketAlive () {
		return PhoenixConnectionManager.instance.isAlive ();
	}
}
