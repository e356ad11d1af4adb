/*
 * Wraps a Phoenix Socket built from a URL, id, async flag and optional token. It relays the
 * socket's open, error, close and disconnect callbacks to public delegates, which stay unset until
 * a caller assigns them. Connect, Disconnect, connection state and liveness are passed straight to
 * the socket.
 */
using Newtonsoft.Json.Linq;
using UnityEngine;
using Phoenix;
using WebSocketSharp;

//Wrapper over Phoenix.Socket class. Will scale it if needed to handle Phoenix Socket layer connection in future.

public class ServerSocket {

	private Socket socket;

	public ConnectSuccessDelegate OnConnectSuccess;
	public ConnectErrorDelegate OnConnectError;
	public ConnectCloseDelegate OnConnectClose;
	public DisconnectDelegate OnDisconnected;

	public ServerSocket (string webSocketURL, int id, bool isAsync, string token) {

		SocketOptions socketOptions = new SocketOptions {
			LogCallback = SocketLogger
		};
		// With a token, the connect params become {request: {token}, request_id: ten random
		// characters}; a null token leaves Params unset.
		updateSocketOptionsWithToken (socketOptions, token);

		socket = new Socket (webSocketURL, id, isAsync, socketOptions);
		socket.OnOpen (OnSocketConnectSuccess);
		socket.OnError (OnSocketConnectError);
		socket.OnClose (OnSocketConnectionClose);
	}

	private void updateSocketOptionsWithToken (SocketOptions socketOptions, string token) {
		if (token == null) {
			return;
		}
		JObject jtoken = new JObject ();
		jtoken ["token"] = token;

		JObject parametersAndRequestID = new JObject ();
		parametersAndRequestID ["request"] = jtoken;
		parametersAndRequestID ["request_id"] = RandomStringGenerator.RandomString(10);

		socketOptions.Params = parametersAndRequestID;
	}

	public Socket Socket () {
		return socket;
	}

	public  void Connect () {
		socket.Connect ();
	}

	public WebSocketState connState () {
		return socket.connState ();
	}

	public  bool isAlive () {
		return socket.isAlive();
	}

	public void Disconnect () {
		socket.Disconnect (OnSocketDisconected);
	}


	public void OnSocketConnectSuccess () {
		if (OnConnectSuccess != null) {
			OnConnectSuccess.Invoke ();
		}
	}

	public void OnSocketConnectError (string reason) {
		if (OnConnectError != null) {
			OnConnectError.Invoke (reason);			
		}
	}

	/// <summary>
	/// Only the socket id reaches OnConnectClose; wasClean, reason and code are dropped.
	/// </summary>
	public void OnSocketConnectionClose (bool wasClean, string reason, ushort code, int socketId) {
		if (OnConnectClose != null) {
			OnConnectClose.Invoke (socketId);
		}
	}

	public void OnSocketDisconected () {
		if (OnDisconnected != null) {
			OnDisconnected.Invoke ();
		}
	}

	/// <summary>
	/// Log callback for the socket; its body is empty, so socket logs are discarded.
	/// </summary>
	static void SocketLogger (string kind, string msg, JObject data = null) {
	}
}
