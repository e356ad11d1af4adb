/*
 * Sends a user feedback event inside one channel request that joins the social channel, sends the
 * event and leaves, waiting for "feedback:reply". Only a success callback is taken: errors and
 * timeouts are logged and the caller is never told of them.
 */
using System;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class UserFeedbackApi {
	
	private Action<ChannelResponse> onSuccess;
	
	public void sendUserFeedbackEvent(ClientChannelEvent userFeedbackEvent, Action<ChannelResponse> onSuccess)
	{
		this.onSuccess = onSuccess;
		ClientChannelEvent loginChannelEvent = SocialChannel.open ();
		ClientChannelEvent closeChannelEvent = SocialChannel.leave ();
		ChannelRequestHandler channelRequestHandler = new ChannelRequestHandler (loginChannelEvent, userFeedbackEvent, closeChannelEvent);
		channelRequestHandler.execute ("feedback:reply", onFeedbackReply, onChannelOpenError, onChannelOpenTimeout);
		
	}
	
	public void onFeedbackReply(ChannelResponse channelResponse) {
		Debug.Log ("Got Feedback Reply");
		
		if (onSuccess != null) {
			onSuccess (channelResponse);
		}
		
	}

	/// <summary>
	/// Unlike the other channel APIs, no topic filter is applied; every error is logged.
	/// </summary>
	public void onChannelOpenError(ChannelResponse channelResponse) {
		Debug.LogError ("User Feedback Error :" + channelResponse.data.ToString ());
	}
	
	public void onChannelOpenTimeout(ChannelResponse channelResponse) {
		Debug.Log ("User Feedback Timeout :" + channelResponse.data.ToString ());
	}

}
