/*
 * Reports a watched video over the IAP channel using the open, request and leave event triple,
 * then waits for video_watch:reply. The reply is always forwarded to the success callback. Errors
 * and timeouts are forwarded only for the IAP channel topic.
 */
using System;
using UnityEngine;

public class IAPVideoWatchApi
{
    Action<ChannelResponse> onSuccess;
    Action<ChannelResponse> onError;
    Action<ChannelResponse> onTimeout;

    public void sendVideoWatched(ClientChannelEvent videoWatchEvent, Action<ChannelResponse> onSuccess, Action<ChannelResponse> onError, Action<ChannelResponse> onTimeout)
    {
        // The callbacks are held in fields, so overlapping calls on one instance share whichever
        // set was stored last.
        this.onSuccess = onSuccess;
        this.onError = onError;
        this.onTimeout = onTimeout;
        var openEvent = IAPChannel.open();
        var leaveEvent = IAPChannel.leave();
        ChannelRequestHandler mChannelRequestHandler = new ChannelRequestHandler(openEvent, videoWatchEvent, leaveEvent);
        mChannelRequestHandler.execute("video_watch:reply", onVideoWatchReply, onChannelOpenError, onChannelOpenTimeout);
    }

    public void onVideoWatchReply(ChannelResponse resp)
    {
        Debug.Log("Got Video Watch Reply");

        if (onSuccess != null)
            onSuccess(resp);
    }

    public void onChannelOpenError(ChannelResponse resp)
    {
        // Errors and timeouts from other topics are dropped without logging.
        if (onError != null && resp.topic == "v2_0:iap:channel")
            onError(resp);
    }

    public void onChannelOpenTimeout(ChannelResponse resp)
    {
        if (onTimeout != null && resp.topic == "v2_0:iap:channel")
            onTimeout(resp);
    }
}
