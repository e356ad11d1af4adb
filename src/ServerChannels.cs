/*
 * Wraps a Phoenix socket's channel operations: joining a topic, pushing raw messages, and leaving
 * one or all channels. Join results and every incoming socket message are relayed to the public
 * delegates, which stay unset until a caller assigns them; while a delegate is unset, its relay is
 * skipped.
 */
using Newtonsoft.Json.Linq;
using Phoenix;
using UnityEngine;

//Wrapper over Phoenix.Channel class. Will scale it if needed to handle Phoenix Socket layer connection in future.

public class ServerChannels {
	//Callbacks which get called when Server Channel Event happens.
	//Push is used to send message to server

	private Socket socket;

	public ChannelConnectedDelegate OnConnected;
	public ChannelErrorDelegate OnError;
	public ChannelTimeoutDelegate OnTimeout;
	public ChannelMessageDelegate OnMessage;

	public ServerChannels (ServerSocket serverSocket) {
		socket = serverSocket.Socket ();
		// Every incoming socket message goes through OnChannelMessage, whichever channel it
		// belongs to.
		socket.OnMessage (OnChannelMessage);
	}

	public void JoinChannel (string topic, JObject data) {
		Debug.Log ("Join Channel " + topic);
		Channel channel = socket.Channel (topic, data);

		// Join replies are routed by status: ok, error and timeout each go to their own handler,
		// with the topic captured by the lambda.
		channel.Join ()
			.Receive ("ok", (JObject jo) => {
				OnChannelConnected(jo, topic);
			})
			.Receive ("error", (JObject jo) => {
				OnChannelError(jo, topic);
			})
			.Receive ("timeout", (JObject jo) => {
				OnChannelTimeout(jo, topic);
			});
	}

	public void OnChannelConnected (JObject data, string topic) {
		Debug.Log ("Channel Connection Success " + data.ToString () + " " + topic);
		if (OnConnected != null) {
			OnConnected.Invoke (topic, data);
		}
	}

	public void OnChannelError (JObject data, string topic) {
		Debug.Log ("Channel Connection Error " + data.ToString ());
		if (OnError != null) {
			OnError.Invoke (topic, data);
		}
	}

	public void OnChannelTimeout(JObject data, string topic) {
		Debug.Log ("Channel Connection Timeout " + data.ToString () + topic);
		if (OnTimeout != null) {
			OnTimeout.Invoke (topic, data);
		}
	}

	public void OnChannelMessage (JObject msg) {
		// The message is split into topic, event and payload; a missing payload gives null data.
		string topic = (string)msg ["topic"];
		string eventName = (string)msg ["event"];
		JObject data = (JObject)msg ["payload"];

		if (OnMessage != null) {
			OnMessage.Invoke (topic, eventName, data);
		}
	}

	public void Push (string topic, string eventName, JObject data) {
		// Builds the message frame by hand, with a new ref from the socket, and sends it through
		// the socket rather than through a Channel object.
		JObject message = new JObject ();
		message ["topic"] = topic;
		message ["event"] = eventName;
		message ["payload"] = data;
		message ["ref"] = socket.MakeRef ();

		socket.Push (message);
	}

	public  void LeaveChannel (string topic) {
		Channel channel = socket.getChannel (topic);
		// Leaving a topic with no channel does nothing.
		if (channel != null) {
			channel.Leave ();
		}
	}

	public void LeaveAll () {
		foreach (Channel channel in socket.getAllChannels()) {
			channel.Leave ();
		}
	}
		
}
