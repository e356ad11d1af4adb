using System;
using UnityEngine;

/**
  * This class has apis to join user updates channel,
  * it also handles success, error and time out case for the initial join request.
 */
public class UserUpdatesJoinApi{
	System.Action<ChannelResponse> onSuccess;
	System.Action<ChannelResponse> onError;
	System.Action<ChannelResponse> onTimeout;

	public UserUpdatesJoinApi(){}

	/**
	 * Joins User Updates channel, only one success/error/timeout listener.
	 * @param onSuccess - Listener success messages coming from push events in user updates channel
	 */
	public void joinUserUpdatesChannel(System.Action<ChannelResponse> onSuccess, System.Action<ChannelResponse> onError, System.Action<ChannelResponse> onTimeout){

		this.onSuccess = onSuccess;
		this.onError = onError;
		this.onTimeout = onTimeout;

		ClientChannelEvent clientChannelEvent = UserUpdatesChannel.open();
		ChannelRequestHandler handler = new ChannelRequestHandler(clientChannelEvent, null, null);
		// The handler waits for the "success:join_user_updates_channel" event; error and timeout
		// are routed to the methods below.
		handler.execute ("success:join_user_updates_channel", onUserUpdatesChannelJoin, onChannelOpenError, onChannelOpenTimeout);

	}

	public void onUserUpdatesChannelJoin(ChannelResponse resp){
		Debug.Log("User Updates Channel Join");
		if(onSuccess!=null)
		{
			onSuccess(resp);
		}
	}

	public void onChannelOpenError(ChannelResponse resp){
		// Error and timeout are forwarded only when the response topic is the user updates
		// channel, so responses from other channels are dropped.
		if(onError!=null&&resp.topic == "v2_0:user_updates:channel")
		{
			onError(resp);
		}
	}

	public void onChannelOpenTimeout(ChannelResponse resp){
		if(onTimeout!=null&&resp.topic == "v2_0:user_updates:channel")
		{
			onTimeout(resp);
		}
	}
}
