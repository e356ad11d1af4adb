/*
 * Sets up the splash screen on enable: it reports the screen to analytics, starts the rotating
 * quotes and marks the status as Retrying. While enabled, it forwards network connection updates
 * to the connecting panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class SplashView : MonoBehaviour {

	public SplashPanelConnectingView splashPanelConnectingView;

	private NetworkConnectionDelegate networkConnectionDelegate;

  	public SplashView () {
	}

	void Awake() {
		
		// Once this runs, the default logger passes only errors and exceptions, so ordinary
		// Debug.Log and warning messages are filtered out.
		Debug.logger.filterLogType = LogType.Error;
	}

	void OnEnable() {
		
		GAUpdates.BroadcastScreen ("SPLASH_SCREEN");
		clearBadges();
		splashPanelConnectingView.enableQuotes();
		splashPanelConnectingView.updateConnectionStatus (NetworkConnectionState.Retrying);

		networkConnectionDelegate = new NetworkConnectionDelegate (onNetworkConnectionUpdate);
		PubSub.Subscribe (PubSubSubscriptionsType.NETWORK_CONNECTION, networkConnectionDelegate);
	}

	void OnDisable() {
		PubSub.Unsubscribe (PubSubSubscriptionsType.NETWORK_CONNECTION, networkConnectionDelegate);
	}

	public void onNetworkConnectionUpdate(NetworkConnectionModel networkConnectionModel) {
		// Only the Connected and Retrying states are passed on; any other state leaves the panel
		// as it is.
		if (networkConnectionModel.connectionState == NetworkConnectionState.Connected) {
			splashPanelConnectingView.updateConnectionStatus (NetworkConnectionState.Connected);
		}  else if (networkConnectionModel.connectionState == NetworkConnectionState.Retrying) {
			splashPanelConnectingView.updateConnectionStatus (NetworkConnectionState.Retrying);
		}
	}
	private void clearBadges(){
	}
}
