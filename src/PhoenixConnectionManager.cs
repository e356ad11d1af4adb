/*
 * Keeps one socket at a time, with the channels, listener and request handler built on it;
 * CreateNewSocket replaces all of them together. CreateNewSocket must run before Connect, because
 * Connect uses the socket without a null check. Disconnect, LeaveAllChannels, isAlive and
 * processRequest do nothing until a socket exists. A counter stamps each socket so that close
 * events from an older socket can be told apart from the current one's.
 */
using UnityEngine;

/// <summary>
/// Owns the socket and its channels: makes a new socket for a token (or none), connects and
/// disconnects it, and publishes its state on PHOENIX_CONNECTION. Only the current socket's close
/// is published; a socket replaced by a new one goes quietly.
/// </summary>
public class PhoenixConnectionManager : MonoBehaviour {

    /// <summary>
    /// Set by the first instance to wake; any later copy destroys its own GameObject.
    /// </summary>
    public static PhoenixConnectionManager instance;

    private ServerSocket serverSocket;
    private ServerChannels serverChannels;
    private ClientChannelMessageHandler clientChannelMessageHandler;
    private ServerChannelMessageListener serverChannelMessageListener;
    /// <summary>
    /// Counts the sockets made so far; it holds the newest socket's number, which onConnectClose
    /// compares against.
    /// </summary>
    private int socketId;

    void Awake () {
        if (instance == null) {
            instance = this;
        } else if (instance != this) {
            Destroy (gameObject);
        }
        DontDestroyOnLoad (gameObject);
    }

    public void CreateNewSocket (string token) {
        // The old socket's close handlers are cleared before it disconnects, so its shutdown never
        // reaches onConnectClose.
        if (serverSocket != null) {
            serverSocket.OnConnectClose = null;
            serverSocket.OnDisconnected = null;
            serverSocket.Disconnect ();
        }
        socketId++;
        // Copied into a local so the OnDisconnected lambda keeps this socket's number: if socket 2
        // disconnects after socket 3 exists, it reports 2, which no longer matches.
        int id = socketId;
        serverSocket = new ServerSocket (PhoenixServerInterface.instance.webSocketURL, id, true, token);
        serverSocket.OnConnectSuccess = PhoenixConnectionUpdates.BroadcastConnected;
        serverSocket.OnConnectError = onConnectError;
        serverSocket.OnConnectClose = onConnectClose;
        serverSocket.OnDisconnected = () => onConnectClose (id);

        serverChannelMessageListener = new ServerChannelMessageListener (PhoenixServerInterface.instance);
        serverChannels = new ServerChannels (serverSocket);
        serverChannels.OnConnected = serverChannelMessageListener.OnChannelConnected;
        serverChannels.OnError = serverChannelMessageListener.OnChannelError;
        serverChannels.OnTimeout = serverChannelMessageListener.OnChannelTimeout;
        serverChannels.OnMessage = serverChannelMessageListener.OnChannelMessage;
        clientChannelMessageHandler = new ClientChannelMessageHandler (serverChannels);
    }

    public void Connect () {
        serverSocket.Connect ();
    }

    public void Disconnect () {
        if (serverSocket != null) {
            serverSocket.Disconnect ();
        }
    }

    public void LeaveAllChannels () {
        if (serverChannels != null) {
            serverChannels.LeaveAll ();
        }
    }

    public bool isAlive () {
        return serverSocket != null && serverSocket.isAlive ();
    }

    /// <summary>
    /// Requests made before any socket exists are dropped.
    /// </summary>
    public void processRequest (ClientChannelEvent clientChannelEvent) {
        if (clientChannelMessageHandler != null) {
            clientChannelMessageHandler.processRequest (clientChannelEvent);
        }
    }

    private void onConnectError (string reason) {
        Debug.Log ("Socket Connection Error " + reason);
        PhoenixConnectionUpdates.BroadcastConnectionError ();
    }

    /// <summary>
    /// Broadcasts only when the closed socket is the newest one.
    /// </summary>
    private void onConnectClose (int closedSocketId) {
        if (closedSocketId == socketId) {
            PhoenixConnectionUpdates.BroadcastClosed (closedSocketId);
        }
    }
}
