/*
 * Sends an app-invite event to the server as one channel request: a join event from
 * SocialChannel.open, the caller's event and a leave event from SocialChannel.leave go together to
 * ChannelRequestHandler, which waits for the "app_invite:reply" topic. The three callbacks are
 * kept in fields, so a second call on the same instance replaces the first call's callbacks.
 */
using System;
using UnityEngine;


public class FBAppInviteApi {
  
    private Action<ChannelResponse> onSuccess;
    private Action<ChannelResponse> onError;
    private Action<ChannelResponse> onTimeout;

    public void sendFBAppInviteEvent(ClientChannelEvent fbAppInviteEvent, Action<ChannelResponse> onSuccess, 
        Action<ChannelResponse> onError, Action<ChannelResponse> onTimeout)
    {
        this.onSuccess = onSuccess;
        this.onError = onError;
        this.onTimeout = onTimeout;

        ClientChannelEvent loginChannelEvent = SocialChannel.open ();
        ClientChannelEvent closeChannelEvent = SocialChannel.leave ();


		ChannelRequestHandler channelRequestHandler = new ChannelRequestHandler (loginChannelEvent, fbAppInviteEvent,  closeChannelEvent);
		channelRequestHandler.execute ("app_invite:reply", onAppFBInviteReply, onChannelOpenError, onChannelOpenTimeout);

    }

    public void onAppFBInviteReply(ChannelResponse channelResponse) {
        Debug.Log ("Got Fb App Invite Reply Reply");

        if (onSuccess != null) {
            onSuccess (channelResponse);
        }

    }
    /// <summary>
    /// Errors reach the caller only when their topic equals the social user channel topic; errors
    /// on any other topic are dropped without a trace, and the timeout handler below filters the
    /// same way.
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
