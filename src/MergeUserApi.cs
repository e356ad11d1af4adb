/*
 * Sends a merge-user event to the server in one channel request that joins the social channel,
 * sends the event, leaves again and waits for "merge_user:reply". The caller's three callbacks are
 * kept in fields, so the reply handlers below can reach them, and a second call on the same
 * instance replaces them.
 */
using System;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class MergeUserApi {

    private Action<ChannelResponse> onSuccess;
    private Action<ChannelResponse> onError;
    private Action<ChannelResponse> onTimeout;

    public void sendMergeUserEvent(ClientChannelEvent mergeUserEvent, Action<ChannelResponse> onSuccess, 
        Action<ChannelResponse> onError, Action<ChannelResponse> onTimeout)
    {
        Debug.Log ("Sending Merge Request to server");
        this.onSuccess = onSuccess;
        this.onError = onError;
        this.onTimeout = onTimeout;
        
        ClientChannelEvent loginChannelEvent = SocialChannel.open ();
		ClientChannelEvent closeChannelEvent = SocialChannel.leave ();
		ChannelRequestHandler channelRequestHandler = new ChannelRequestHandler (loginChannelEvent, mergeUserEvent, closeChannelEvent);
		channelRequestHandler.execute ("merge_user:reply", onMergeUserReply, onChannelOpenError, onChannelOpenTimeout);
    }

    public void onMergeUserReply(ChannelResponse channelResponse) {
        Debug.Log ("Got Merge User Reply");

        if (onSuccess != null) {
            onSuccess  (channelResponse);
        }

    }

    /// <summary>
    /// Only errors on the social user channel topic reach onError; others are dropped, and
    /// onChannelOpenTimeout applies the same topic test.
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
