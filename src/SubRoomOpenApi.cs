/*
 * Joins a sub room channel and reports the join, failure or timeout through stored callbacks,
 * retrying once the token has expired. openSubRoomChannel runs a ChannelRequestHandler with only
 * the open event, with no follow-up request or leave, and waits for "join_sub_room:reply". Unlike
 * the room info requests, errors and timeouts are passed on without any topic check.
 */
using UnityEngine;
using System;
using Newtonsoft.Json;

public class SubRoomOpenApi
{
    Action<ChannelResponse> onSuccess;
    Action<ChannelResponse> onError;
    Action<ChannelResponse> onTimeout;

    /// <summary>
    /// Kept so onHandleExpiredToken can resend the same join event.
    /// </summary>
    ClientChannelEvent subRoomOpenEvent;

    public void openSubRoomChannel(ClientChannelEvent subRoomOpenEvent, Action<ChannelResponse> onSuccess, Action<ChannelResponse> onError, Action<ChannelResponse> onTimeout)
    {
        this.onSuccess = onSuccess;
        this.onError = onError;
        this.onTimeout = onTimeout;
        this.subRoomOpenEvent = subRoomOpenEvent;

        ChannelRequestHandler channelRequestHandler = new ChannelRequestHandler(subRoomOpenEvent, null, null);
        channelRequestHandler.execute("join_sub_room:reply", onSubRoomChannelJoin, onChannelOpenError, onChannelOpenTimeout);
    }

    public void onSubRoomChannelJoin(ChannelResponse resp)
    {
        Debug.Log("Sub Room Channel Joined");
        if (onSuccess != null)
        {
            onSuccess(resp);
        }
    }

    public void onChannelOpenError(ChannelResponse resp)
    {
        string errorType = ChannelResponseErrorUpdates.getErrorType(resp);

        // An expired token is not reported to onError; the response goes to
        // ChannelResponseErrorUpdates together with onHandleExpiredToken.
        if (errorType == "EXPIRED_TOKEN")
        {
            ChannelResponseErrorUpdates.BroadcastExpiredTokenError(resp, onHandleExpiredToken);
        }
        else
        {
            if (onError != null)
            {
                onError(resp);
            }
        }
    }

    public void onHandleExpiredToken()
    {
        Debug.Log("Handled Expired Token in Sub Room Open API");
        // Reopens with the saved event and callbacks, so the outcome of the retry reaches the
        // original caller.
        openSubRoomChannel(subRoomOpenEvent, onSuccess, onError, onTimeout);
    }

    public void onChannelOpenTimeout(ChannelResponse resp)
    {
        if (onTimeout != null)
        {
            onTimeout(resp);
        }
    }
}
