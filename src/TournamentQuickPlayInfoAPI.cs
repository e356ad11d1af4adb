/*
 * Requests the best tournament room through the lobby channel. It keeps the caller's callbacks and
 * wraps the supplied query event between an open event and an optional leave event. It then runs
 * them through a ChannelRequestHandler awaiting tournament_best_room:reply. The reply is logged
 * and sent to the success callback, while error and timeout callbacks are called only for
 * responses on the lobby channel topic.
 */
using UnityEngine;

public class TournamentQuickPlayInfoAPI
{
	
	System.Action<ChannelResponse> onSuccess;
	System.Action<ChannelResponse> onError;
	System.Action<ChannelResponse> onTimeout;

	public TournamentQuickPlayInfoAPI()
	{
	}

	public void getTournamentQuickPlayInfo(ClientChannelEvent getQuickPlayInfoEvent, bool shouldLeave, System.Action<ChannelResponse> onSuccess, System.Action<ChannelResponse> onError, System.Action<ChannelResponse> onTimeout)
	{
		// These fields are overwritten by every request, so only the most recent caller is
		// notified.
		this.onSuccess = onSuccess;
		this.onError = onError;
		this.onTimeout = onTimeout;
		
		ClientChannelEvent openEvent = LobbyChannel.open();
		
		ClientChannelEvent leaveEvent = null;
		
		if(shouldLeave)
		{
			leaveEvent = LobbyChannel.leave();
		}
		
		ChannelRequestHandler channelRequestHandler = new ChannelRequestHandler(openEvent, getQuickPlayInfoEvent, leaveEvent);
		
		channelRequestHandler.execute("tournament_best_room:reply", onSuccessGetQuickPlayInfo, onChannelOpenError, onChannelOpenTimeout);
	}
	
	public void onSuccessGetQuickPlayInfo(ChannelResponse channelResponse)
	{
		Debug.Log ("Got Tournament Quick play Info :" + channelResponse.data.ToString());
		
		if(onSuccess != null)
		{
			onSuccess(channelResponse);
		}
	}
	
	public void onChannelOpenError(ChannelResponse resp)
	{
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
