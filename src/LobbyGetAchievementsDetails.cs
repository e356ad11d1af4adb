/*
 * Fetches achievement details over the lobby channel. It sends an open event, the achievements
 * request and a leave event through a ChannelRequestHandler that waits for the
 * user_achievements:unlocked event. The caller's three callbacks are stored on the instance, and
 * the reply goes to onSuccess. Errors and timeouts are forwarded only when their topic is the
 * lobby channel topic.
 */
using UnityEngine;

public class LobbyGetAchievementsDetails
{

	System.Action<ChannelResponse> onSuccess;
	
	System.Action<ChannelResponse> onError;
	
	System.Action<ChannelResponse> onTimeout;
	
	public LobbyGetAchievementsDetails()
	{
	}
	
	public void getLobbyAchievementsDetails(System.Action<ChannelResponse> onSuccess, System.Action<ChannelResponse> onError, System.Action<ChannelResponse> onTimeout)
	{
		// A second call on the same instance replaces these callbacks.
		this.onSuccess = onSuccess;
		this.onError = onError;
		this.onTimeout = onTimeout;
		
		ClientChannelEvent getLobbyAchievementsEvent = LobbyChannel.getAchievementsDetails();
		
		ClientChannelEvent openEvent = LobbyChannel.open();
		
		ClientChannelEvent leaveEvent = LobbyChannel.leave();
		
		ChannelRequestHandler channelRequestHandler = new ChannelRequestHandler(openEvent, getLobbyAchievementsEvent, leaveEvent);
		
		channelRequestHandler.execute("user_achievements:unlocked", onGetAchievementsDetails, onChannelOpenError, onChannelOpenTimeout);		
	}
	
	public void onGetAchievementsDetails(ChannelResponse channelResponse)
	{
		Debug.Log("Got Achievements Details");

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
