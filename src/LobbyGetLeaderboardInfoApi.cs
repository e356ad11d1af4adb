/*
 * Requests leaderboard info over the lobby channel and routes the reply back to the caller's
 * callbacks. It hands a ChannelRequestHandler the lobby open event, the caller's request event and
 * the lobby leave event, and waits for "leaderboard_info:reply". Errors and timeouts reach the
 * caller only when the response topic matches the lobby channel topic.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;

public class LobbyGetLeaderboardInfoApi {

	private Action<ChannelResponse> onSuccess;
	private Action<ChannelResponse> onError;
	private Action<ChannelResponse> onTimeout;

	public void getLeaderboardInfo(ClientChannelEvent getLeaderboardInfoEvent, Action<ChannelResponse> onSuccess, Action<ChannelResponse> onError, Action<ChannelResponse> onTimeout)
	{
		Debug.Log ("Fetching Leaderboard Info");

		// Callbacks are kept in fields because replies arrive through this object's handler
		// methods; a second call before the first reply replaces them.
		this.onSuccess = onSuccess;
		this.onError = onError;
		this.onTimeout = onTimeout;

		ClientChannelEvent joinEvent = LobbyChannel.open();
		ClientChannelEvent leaveEvent = LobbyChannel.leave();

		ChannelRequestHandler channelRequestHandler = new ChannelRequestHandler(joinEvent, getLeaderboardInfoEvent, leaveEvent);
		// The handler gets this class's own methods rather than the caller's callbacks, so the log
		// and topic filtering below run first.
		channelRequestHandler.execute("leaderboard_info:reply", onSuccessGetLeaderboardInfo, onChannelOpenError, onChannelOpenTimeout);
	}

	public void onSuccessGetLeaderboardInfo (ChannelResponse channelResponse) {
		Debug.Log ("Got Leaderboard Info" + channelResponse.data.ToString ());
		if (onSuccess != null) {
			onSuccess (channelResponse);
		}
	}

	public void onChannelOpenError(ChannelResponse resp){
		// Responses on any other topic are dropped without notifying the caller.
		if (onError != null && resp.topic == "v3_0:lobby:channel") {
			onError (resp);
		}
	}

	public void onChannelOpenTimeout(ChannelResponse resp){
		Debug.Log("Get Leaderboard Info channel Timeout");
		if (onTimeout != null && resp.topic == "v3_0:lobby:channel") {
			onTimeout (resp);
		}
	}
}
