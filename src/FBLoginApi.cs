/*
 * Sends a Facebook login event over the social channel: ChannelRequestHandler gets a join event,
 * the caller's event and an optional leave event, and listens for "facebook_login:reply". The
 * callbacks are stored in fields before the request starts, so a later call on the same instance
 * replaces them.
 */
using System;
using UnityEngine;


public class FBLoginApi {
    
    private Action<ChannelResponse> onSuccess;
    private Action<ChannelResponse> onError;
    private Action<ChannelResponse> onTimeout;
    
    public void sendFBLoginEvent(ClientChannelEvent fbLoginEvent, bool shouldChannelClose, Action<ChannelResponse> onSuccess, 
        Action<ChannelResponse> onError, Action<ChannelResponse> onTimeout)
    {
        this.onSuccess = onSuccess;
        this.onError = onError;
        this.onTimeout = onTimeout;

        ClientChannelEvent loginChannelEvent = SocialChannel.open ();

		// When shouldChannelClose is false, null is handed to the handler in place of a leave
		// event; the login controller always passes false.
		ClientChannelEvent closeChannelEvent = null;
		if (shouldChannelClose) {
			closeChannelEvent = SocialChannel.leave ();
		}

		ChannelRequestHandler channelRequestHandler = new ChannelRequestHandler (loginChannelEvent, fbLoginEvent, closeChannelEvent);
		channelRequestHandler.execute ("facebook_login:reply", onFBLoginReply, onChannelOpenError, onChannelOpenTimeout);
    }

    public void onFBLoginReply(ChannelResponse channelResponse) {
        Debug.Log ("Got Fb Login Reply Reply");

        if (onSuccess != null) {
            onSuccess (channelResponse);
        }

    }
    /// <summary>
    /// Only errors whose topic is the social user channel topic reach onError; others are ignored,
    /// and timeouts are filtered by the same check.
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
