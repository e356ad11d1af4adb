/*
 * Retrieves lobby information. The caller supplies the request event, and getLobbyInfo places it
 * between lobby open and leave events. It sends them through a ChannelRequestHandler listening for
 * success:get_lobby_info and keeps the callbacks for the reply.
 */
using UnityEngine;

public class LobbyGetInfoApi {

	System.Action<ChannelResponse> onSuccess;
	
	System.Action<ChannelResponse> onError;
	
	System.Action<ChannelResponse> onTimeout;

	public LobbyGetInfoApi()
	{
	}

	public void getLobbyInfo(ClientChannelEvent getLobbyInfoEvent, System.Action<ChannelResponse> onSuccess, System.Action<ChannelResponse> onError, System.Action<ChannelResponse> onTimeout)
	{
		this.onSuccess = onSuccess;
		this.onError = onError;
		this.onTimeout = onTimeout;

		ClientChannelEvent openEvent = LobbyChannel.open();

		ClientChannelEvent leaveEvent = LobbyChannel.leave();

		ChannelRequestHandler channelRequestHandler = new ChannelRequestHandler(openEvent, getLobbyInfoEvent, leaveEvent);

		channelRequestHandler.execute("success:get_lobby_info", onSuccessGetLobbyInfo, onChannelOpenError, onChannelOpenTimeout);
	}

	public void onSuccessGetLobbyInfo(ChannelResponse channelResponse)
	{
		Debug.Log ("Got Lobby Info");

		if(onSuccess != null)
		{
			onSuccess(channelResponse);
		}
	}

	public void onChannelOpenError(ChannelResponse resp)
	{
		// Responses on other topics are dropped without notice, so such a failure reaches neither
		// callback.
		if(onError != null && resp.topic == "v3_0:lobby:channel")
		{
			onError(resp);
		}
	}

	public void onChannelOpenTimeout(ChannelResponse resp)
	{
		if(onTimeout != null && resp.topic == "v3_0:lobby:channel")
		{
			onTimeout(resp);
		}
	}

}
