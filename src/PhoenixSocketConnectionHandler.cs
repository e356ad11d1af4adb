/*
 * Runs the socket login sequence. ConnectToServer only sets a flag; Update then connects with the
 * stored auth token or, lacking one, without a token. A token connection joins the needed
 * channels. If a token connection closes, the handler reconnects without a token and runs the
 * token validator, and a connection without a token creates a guest user. Either path ends by
 * disconnecting and calling ConnectToServer again with the saved caller callback. The completion
 * callbacks only set flags, so the caller's success callback and the device info update run from
 * Update.
 */
using System;
using UnityEngine;

public class PhoenixSocketConnectionHandler : MonoBehaviour {

    public PhoenixJoinNecessaryChannels joinNecessaryChannelsHandler;
    public PhoenixSocketAuthTokenValidator authTokenValidator;
    public PhoenixSocketGuestUserCreator guestUserCreator;
    private PhoenixConnectionDelegate phoenixConnectionDelegate;
    public static PhoenixSocketConnectionHandler instance;

    /// <summary>
    /// onSuccess and onClose are one-shot handlers for the current socket attempt;
    /// onSuccessfulSocketConnection is the caller's callback, kept across every reconnect of the
    /// sequence.
    /// </summary>
    private Action onSuccess;
    private Action onClose;
    private Action onSuccessfulSocketConnection;

    private bool shouldUpdateDeviceInfoAndLocation;
    private bool isChannelsJoinSuccess;
    private bool shouldConnectToServer;

    private DeviceDetails deviceDetails;

    void Awake() {
        if (instance == null) {
            deviceDetails = new DeviceDetails();
            instance = this;
        } else if (instance != this) {
            Destroy (gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }

    void Update() {
        if (shouldUpdateDeviceInfoAndLocation) {
            PhoenixServerInterface.instance.updateDeviceInfoAndLocation();
            shouldUpdateDeviceInfoAndLocation = false;
        }

        // Set by onChannelsJoinSuccess; the caller's callback is invoked here in Update rather
        // than inside the join callback.
        if (isChannelsJoinSuccess) {
            if (onSuccessfulSocketConnection != null) {
                onSuccessfulSocketConnection.Invoke ();
            }
            isChannelsJoinSuccess = false;
        }

        if (shouldConnectToServer) {
            AuthToken authToken = PersistantPlayerPref.instance.FetchAuthToken();
            // An empty token counts as none and takes the guest path.
            if (authToken != null && !string.IsNullOrEmpty(authToken.token)) {
                ConnectWithAuthToken(authToken, onConnectedWithAuthToken, onWithAuthTokenConnectionClose);
            } else {
                ConnectWithoutAuthToken(onConnectedWithoutAuthToken);
            }
            shouldConnectToServer = false;
        }
    }
    void OnEnable() {

        phoenixConnectionDelegate = new PhoenixConnectionDelegate(onPhoenixConnectionUpdate);
        PubSub.Subscribe(PubSubSubscriptionsType.PHOENIX_CONNECTION, phoenixConnectionDelegate);
    }

    public void ConnectToServer(Action onSuccessfulSocketConnection) {
        this.onSuccessfulSocketConnection = onSuccessfulSocketConnection;
        shouldConnectToServer = true;
    }

    public void JoinNecessaryChannels(Action onJoinSuccess) {
        joinNecessaryChannelsHandler.join (onJoinSuccess);
    }

    /// <summary>
    /// Leaves all channels before closing. onClose runs when the CLOSED update arrives, unless
    /// NetworkManager reports the app as disconnected.
    /// </summary>
    public void Disconnect(Action onClose) {
        this.onClose = onClose;
        PhoenixConnectionManager.instance.LeaveAllChannels ();
        PhoenixConnectionManager.instance.Disconnect ();
    }

    public void onPhoenixConnectionUpdate (PhoenixConnectionModel phoenixConnectionModel) {
        switch (phoenixConnectionModel.connectionState) {
        case PhoenixConnectionState.CONNECTION_SUCCESS:
            // Each handler is cleared after one call, so a later event on a new socket does not
            // repeat it.
            if (onSuccess != null) {
                onSuccess.Invoke ();
                onSuccess = null;
            }
            break;

        case PhoenixConnectionState.CLOSED:
            // While NetworkManager reports a disconnect, closes belong to its retry loop; the
            // pending onClose is not run or cleared here.
            if (NetworkManager.instance != null && NetworkManager.instance.isDisconnected) {
                break;
            }
            if (onClose != null) {
                onClose.Invoke ();
                onClose = null;
            }
            break;
        }
    }

    private void ConnectWithoutAuthToken (Action onSuccess) {
        this.onSuccess = onSuccess;
        // With no close handler, a tokenless socket that closes does not restart the sequence from
        // here.
        this.onClose = null;
        PhoenixConnectionManager.instance.CreateNewSocket (null);
        PhoenixConnectionManager.instance.Connect ();
    }

    private void ConnectWithAuthToken (AuthToken authToken, Action onSuccess, Action onClose) {
        this.onSuccess = onSuccess;
        this.onClose = onClose;

        PhoenixConnectionManager.instance.CreateNewSocket (authToken.token);
        PhoenixConnectionManager.instance.Connect ();
    }

    private void onConnectedWithAuthToken () {
        Debug.Log("Socket Connection with auth token");
        JoinNecessaryChannels (onChannelsJoinSuccess);
    }

    private void onChannelsJoinSuccess(){
        Debug.Log("Channels Join Was Success");

        // Clearing both handlers stops later socket updates from rerunning steps of this sequence.
        this.onSuccess = null;
        this.onClose = null;
        this.shouldUpdateDeviceInfoAndLocation = true;
        this.isChannelsJoinSuccess = true;
    }

    private void onConnectedWithoutAuthToken () {
        Debug.Log("Socket Connection without auth token");
        //create guest
        guestUserCreator.CreateGuestUser(deviceDetails, onGuestUserCreationSuccess);
    }

    private void onWithAuthTokenConnectionClose() {
        Debug.Log("Socket Connection close with auth token");
        // The socket closed while using the token, so the handler connects without one and then
        // runs the token validator. Success reconnects through ConnectToServer, and an error
        // creates a guest user.
        ConnectWithoutAuthToken(onConnectedWithoutAuthTokenForTokenValidation);
    }

    private void onConnectedWithoutAuthTokenForTokenValidation() {
        Debug.Log("onConnectedWithoutAuthTokenForTokenValidation");
        authTokenValidator.validate(onAuthTokenValidationSuccess, onAuthTokenValidationError);
    }

    private void onAuthTokenValidationSuccess () {
        Debug.Log("Got new Auth Token disconnect server and connection again with new token");
        Disconnect(onSocketDisconnectedAfterSuccessfulTokenValidation);
    }

    private void onSocketDisconnectedAfterSuccessfulTokenValidation () {
        Debug.Log("Socket Disconnected After Successful Token Validation");
        // Update reads the stored token again, so the new connection uses whatever token is stored
        // by then.
        onClose = null;
        ConnectToServer(onSuccessfulSocketConnection);
    }

    private void onAuthTokenValidationError () {
        Debug.Log("Prblm with auth token please create new guest user");
        guestUserCreator.CreateGuestUser(deviceDetails, onGuestUserCreationSuccess);
    }

    private void onGuestUserCreationSuccess () {
        Debug.Log("Guest User was created please disconnect old connection and connect again with token");
        Disconnect(onSocketDisconnectedWhenGuestUserWasCreated);
    }

    private void onSocketDisconnectedWhenGuestUserWasCreated () {
        Debug.Log("Socket Disconnected After Guest User Creation");
        // The guest creator saved the new token before calling back, so the next Update connects
        // with it.
        onClose = null;
        ConnectToServer(onSuccessfulSocketConnection);
    }

    void OnDisable() {
        PubSub.Unsubscribe (PubSubSubscriptionsType.PHOENIX_CONNECTION, phoenixConnectionDelegate);
    }
}
