/*
 * Turns socket and channel callbacks into ServerChannelEvent objects and hands them to the
 * PhoenixServerInterface given at construction. Channel messages map their event name to an event
 * type through EventReply's map, and names not in the map are dropped. Join results become open
 * success, error or timeout events with no event name.
 */
using UnityEngine;
using Phoenix;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

public class ServerChannelMessageListener {

	private PhoenixServerInterface serverInterface;
	EventReply eventReply;

	public ServerChannelMessageListener (PhoenixServerInterface serverInterface) {
		this.serverInterface = serverInterface;
		this.eventReply = new EventReply();
	}

	public void OnChannelMessage (string topic, string eventName, JObject data) {
		// Every message on the "phoenix" topic is treated as a heartbeat reply, whatever its event
		// name, and looked up under that key.
		if (topic == "phoenix") {
			BroadcastServerEvent (topic, "hearbeat:reply", data);
		} else {
			BroadcastServerEvent (topic, eventName, data);
		}
	}

	private void BroadcastServerEvent (string topic, string eventName, JObject data) {
		try{
			// An unknown name throws KeyNotFoundException here, which the catch below swallows, so
			// the message is dropped.
			ServerChannelEventType serverChannelEventType = this.eventReply.eventReplyMap [eventName];
			ChannelResponse response = new ChannelResponse (topic, eventName, data);
			Broadcast (serverChannelEventType, eventName, response);
		}catch(KeyNotFoundException){}
	}

	public void OnChannelConnected (string topic, JObject data) {
		ChannelResponse response = new ChannelResponse (topic ,null ,data);
		Broadcast(ServerChannelEventType.ChannelOpenSuccess, null, response);
	}

	public void OnChannelError (string topic, JObject data) {
		ChannelResponse response = new ChannelResponse (topic ,null ,data);
		Broadcast(ServerChannelEventType.ChannelOpenError, null, response);
	}

	public void OnChannelTimeout (string topic, JObject data) {
		ChannelResponse response = new ChannelResponse (topic ,null ,data);
		Broadcast(ServerChannelEventType.ChannelOpenTimeout, null, response);
	}

	public void Broadcast (ServerChannelEventType serverChannelEventType, string eventName, object data) {
		ServerChannelEvent serverChannelEvent = new ServerChannelEvent (serverChannelEventType, eventName, data);
		serverInterface.BroadcastServerChannelEvent (serverChannelEvent);
	}
}
