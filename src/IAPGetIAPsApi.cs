/*
 * Requests the IAP catalogue over the IAP channel. sendGetIAPs stores the caller's three callbacks
 * and builds an open, request and leave event triple. It hands that triple to a
 * ChannelRequestHandler, which listens for the iaps:reply topic. The reply, error and timeout
 * handlers then forward to the stored callbacks.
 */
using System;
using UnityEngine;

public class IAPGetIAPsApi
{
    Action<ChannelResponse> onSuccess;
    Action<ChannelResponse> onError;
    Action<ChannelResponse> onTimeout;

    public void sendGetIAPs(ClientChannelEvent iapGetIAPsEvent, Action<ChannelResponse> onSuccess, Action<ChannelResponse> onError, Action<ChannelResponse> onTimeout)
    {
        // The callbacks live in fields, so a second sendGetIAPs on the same instance before the
        // first reply replaces the callbacks that the first reply will reach.
        this.onSuccess = onSuccess;
        this.onError = onError;
        this.onTimeout = onTimeout;
        var openEvent = IAPChannel.open();
        var leaveEvent = IAPChannel.leave();
        ChannelRequestHandler mChannelRequestHandler = new ChannelRequestHandler(openEvent, iapGetIAPsEvent, leaveEvent);
        mChannelRequestHandler.execute("iaps:reply", onIAPsReply, onChannelOpenError, onChannelOpenTimeout);
    }

    public void onIAPsReply(ChannelResponse channelResponse)
    {
        Debug.Log("Got IAPs Reply");

        if (onSuccess != null)
            onSuccess(channelResponse);
    }

    public void onChannelOpenError(ChannelResponse resp)
    {
        Debug.LogError("Error in Get IAPs :" + resp.data.ToString());
        // Every error is logged, but only errors on the IAP channel topic reach the caller.
        if (onError != null && resp.topic == "v2_0:iap:channel")
            onError(resp);
    }

    public void onChannelOpenTimeout(ChannelResponse resp)
    {
        Debug.Log("Timeout in Get IAPs");
        if (onTimeout != null && resp.topic == "v2_0:iap:channel")
            onTimeout(resp);
    }
}
