/*
 * Sends a Facebook verify event through ChannelRequestHandler and passes the
 * "facebook_verify:reply" payload to the caller's success callback. The join, send and optional
 * leave order matches the login API: SocialChannel.leave is requested only when shouldChannelClose
 * is true, otherwise null goes to the handler. Each call overwrites the stored callbacks.
 */
using System;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class FBVerifyAPI {
    
    private Action<ChannelResponse> onSuccess;
    private Action<ChannelResponse> onError;
    private Action<ChannelResponse> onTimeout;
    
    public void sendFBVerifyEvent(ClientChannelEvent fbVerifyEvent, bool shouldChannelClose, Action<ChannelResponse> onSuccess, 
        Action<ChannelResponse> onError, Action<ChannelResponse> onTimeout)
    {
        this.onSuccess = onSuccess;
        this.onError = onError;
        this.onTimeout = onTimeout;

        ClientChannelEvent loginChannelEvent = SocialChannel.open ();
		ClientChannelEvent closeChannelEvent = null;
		if (shouldChannelClose) {
			closeChannelEvent = SocialChannel.leave ();
		}
		ChannelRequestHandler channelRequestHandler = new ChannelRequestHandler (loginChannelEvent, fbVerifyEvent, closeChannelEvent);
		channelRequestHandler.execute ("facebook_verify:reply", onFBVerifyReply, onChannelOpenError, onChannelOpenTimeout);
    }
    
    public void onFBVerifyReply(ChannelResponse channelResponse) {
        // The whole reply payload is logged before the caller's callback runs.
        Debug.Log ("Got Fb Verify  Reply : " + channelResponse.data.ToString());

        if (onSuccess != null) {
            onSuccess (channelResponse);
        }

    }
    /// <summary>
    /// Errors and timeouts reach the caller only when their topic is the social user channel topic;
    /// all others are discarded.
    /// </summary>
    public void onChannelOpenError(ChannelResponse resp) { 
        if (onError!=null && resp.topic == "v1_0:social_user:channel") {
            onError (resp);
        }
    }
    
    public void onChannelOpenTimeout(ChannelResponse resp) {
        if (onTimeout!=null && resp.topic == "v1_0:social_user:channel") {
            onTimeout (resp);
        }
    }
}
