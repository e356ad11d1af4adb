/*
 * Builds the join and leave messages for the auth channel topic. openWithToken puts the token in
 * the join payload, and leave sends no payload. Both return a ClientChannelEvent instead of
 * sending it, so the caller must broadcast it.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

public class AuthChannel {

	public static ClientChannelEvent openWithToken (AuthToken authToken)
	{
		Debug.Log ("Opening Auth Channel for token validation");
        JObject data = new JObject {
			{ "token", authToken.token }
		};
		ChannelJoinRequest channelJoinRequest = new ChannelJoinRequest ("v2_0:auth:channel", ChannelRequest.Create (data));
		ClientChannelEvent clientChannelEvent = new ClientChannelEvent (ClientChannelEventType.Join, channelJoinRequest);
		return clientChannelEvent;
	}

	public static ClientChannelEvent leave ()
	{	
		ChannelLeaveRequest channelLeaveRequest = new ChannelLeaveRequest ("v2_0:auth:channel", null);
		ClientChannelEvent clientChannelEvent = new ClientChannelEvent (ClientChannelEventType.Leave, channelLeaveRequest);
		return clientChannelEvent;
	}
}
