using System;
using UnityEngine;

/// <summary>
/// The game's side of the server: where the socket is (webSocketURL, set in the scene), the
/// requests the client sends and the events the server pushes, and the device update after
/// sign-in.
/// </summary>
[RequireComponent (typeof (PhoenixConnectionManager))]
public class PhoenixServerInterface : MonoBehaviour {

    public static PhoenixServerInterface instance;

    public string webSocketURL;

    void Awake () {
        if (instance == null) {
            instance = this;
        } else if (instance != this) {
            Destroy (gameObject);
        }
        DontDestroyOnLoad (gameObject);
    }

    /// <summary>
    /// Connects a socket without a token.
    /// </summary>
    public void Connect () {
        PhoenixConnectionManager.instance.CreateNewSocket (null);
        PhoenixConnectionManager.instance.Connect ();
    }

    public void processRequest (ClientChannelEvent clientChannelEvent) {
        PhoenixConnectionManager.instance.processRequest (clientChannelEvent);
    }

    public void BroadcastServerChannelEvent (ServerChannelEvent serverChannelEvent) {
        PubSub.Broadcast (PubSubSubscriptionsType.SERVER_CHANNEL_EVENT, serverChannelEvent);
    }

    /// <summary>
    /// The plain HTTP address of the socket's host: ws://host:port/socket gives http://host:port.
    /// </summary>
    public string getHttpURL () {
        Uri uri = new Uri (webSocketURL);
        string scheme = uri.Scheme == "wss" ? "https" : "http";
        return scheme + "://" + uri.Authority;
    }

    public void updateDeviceInfoAndLocation () {
        new LobbyUpdateDeviceInfoApi ().updateDeviceInfo (null, null, null);
        WWW updateUserLocationRequest = new UserLocationUpdateApi ().callUpdateUserLocation ();
        StartCoroutine (PhoenixHttpInterface.instance.handleRequest (updateUserLocationRequest, onLocationUpdated, onLocationUpdateError));
    }

    private void onLocationUpdated (string response) {
        Debug.Log ("User Location Updated " + response);
    }

    private void onLocationUpdateError (string error) {
        Debug.LogError ("User Location Update Error " + error);
    }
}
