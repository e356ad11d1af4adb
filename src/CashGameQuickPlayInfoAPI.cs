/*
 * Requests the best cash-game room over the lobby channel. It stores the caller's three callbacks
 * and builds a lobby open event, the caller's query event and, if asked, a leave event. It passes
 * these to a ChannelRequestHandler that waits for the cash_game_best_room:reply event. The reply
 * is logged and forwarded to the success callback. Error and timeout callbacks fire only for
 * responses whose topic is the lobby channel topic.
 */
using UnityEngine;

public class CashGameQuickPlayInfoAPI
{

	System.Action<ChannelResponse> onSuccess;
	System.Action<ChannelResponse> onError;
	System.Action<ChannelResponse> onTimeout;

	public CashGameQuickPlayInfoAPI()
	{
	}

	public void getCashGameQuickPlayInfo(ClientChannelEvent getQuickPlayInfoEvent, bool shouldLeave, System.Action<ChannelResponse> onSuccess, System.Action<ChannelResponse> onError, System.Action<ChannelResponse> onTimeout)
	{
		// Each call replaces the stored callbacks, so an instance reports only to the callers of
		// its latest request.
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

		channelRequestHandler.execute("cash_game_best_room:reply", onSuccessGetQuickPlayInfo, onChannelOpenError, onChannelOpenTimeout);
	}

	public void onSuccessGetQuickPlayInfo(ChannelResponse channelResponse)
	{
		Debug.Log ("Got Cash Game Quick play Info :" + channelResponse.data.ToString());
		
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
