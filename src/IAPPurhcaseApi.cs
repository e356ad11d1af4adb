/*
 * Sends a purchase request over the IAP channel using the open, request and leave event triple,
 * then waits for the purchase:iap_reply topic. The reply handler always forwards to the caller's
 * success callback. The error and timeout handlers forward only responses whose topic is the IAP
 * channel.
 */
using System;
using UnityEngine;

public class IAPPurhcaseApi
{
    Action<ChannelResponse> onSuccess;
    Action<ChannelResponse> onError;
    Action<ChannelResponse> onTimeout;

    public void sendPurchase(ClientChannelEvent iapPurchaseEvent, Action<ChannelResponse> onSuccess, Action<ChannelResponse> onError, Action<ChannelResponse> onTimeout)
    {
        // These callbacks are stored per instance, so a new sendPurchase on the same object before
        // the reply redirects the pending reply to the new callbacks.
        this.onSuccess = onSuccess;
        this.onError = onError;
        this.onTimeout = onTimeout;
        var openEvent = IAPChannel.open();
        var leaveEvent = IAPChannel.leave();
        ChannelRequestHandler mChannelRequestHandler = new ChannelRequestHandler(openEvent, iapPurchaseEvent, leaveEvent);
        mChannelRequestHandler.execute("purchase:iap_reply", onPurchaseIAPReply, onChannelOpenError, onChannelOpenTimeout);
    }

    public void onPurchaseIAPReply(ChannelResponse channelResponse)
    {
        Debug.Log("Got IAP Purhcase Reply");

        if (onSuccess != null)
            onSuccess(channelResponse);
    }

    public void onChannelOpenError(ChannelResponse resp)
    {
        // Errors here are not logged, and errors on other topics are dropped silently.
        if (onError != null && resp.topic == "v2_0:iap:channel")
            onError(resp);
    }

    public void onChannelOpenTimeout(ChannelResponse resp)
    {
        Debug.Log("Timeout in IAP Purchase");
        if (onTimeout != null && resp.topic == "v2_0:iap:channel")
            onTimeout(resp);
    }
}
