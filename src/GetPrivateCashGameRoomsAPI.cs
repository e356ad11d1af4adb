/*
 * Fetches the list of private cash game rooms. getPrivateCashGameRooms keeps the caller's three
 * callbacks in fields, wraps the caller's event with open and leave events for the private rooms
 * channel in a new ChannelRequestHandler, and waits for the get_private_cash_game_rooms reply. The
 * handlers below read those fields, so calling again on the same instance replaces the earlier
 * callbacks.
 */
using System;
using UnityEngine;
using Newtonsoft.Json.Linq;

public class GetPrivateCashGameRoomsAPI
{
    private Action<ChannelResponse> onSuccess;
    private Action<ChannelResponse> onError;
    private Action<ChannelResponse> onTimeout;

    public GetPrivateCashGameRoomsAPI()
    {
    }

    public void getPrivateCashGameRooms(ClientChannelEvent getPrivateCashGameRoomsEvent, Action<ChannelResponse> onSuccess, Action<ChannelResponse> onError, Action<ChannelResponse> onTimeout)
    {
        this.onSuccess = onSuccess;
        this.onError = onError;
        this.onTimeout = onTimeout;

        ClientChannelEvent channelOpenRequest = PrivateRoomsChannel.open();
        ClientChannelEvent channelCloseRequest = PrivateRoomsChannel.leave();

        ChannelRequestHandler channelRequestHandler = new ChannelRequestHandler(channelOpenRequest, getPrivateCashGameRoomsEvent, channelCloseRequest);
        channelRequestHandler.execute("get_private_cash_game_rooms:reply", onGetPrivateCashGameRoomsEventReply, onChannelOpenError, onChannelOpenTimeout);
    }

    /// <summary>
    /// The reply is forwarded without any topic check.
    /// </summary>
    public void onGetPrivateCashGameRoomsEventReply(ChannelResponse channelResponse)
    {
        if (onSuccess != null)
        {
            onSuccess(channelResponse);
        }
    }

    public void onChannelOpenError(ChannelResponse resp)
    {
        if (onError != null && resp.topic == "v1_0:private_rooms:channel")
        {
            onError(resp);
        }
    }

    /// <summary>
    /// Timeouts from other topics, or with no callback set, are ignored.
    /// </summary>
    public void onChannelOpenTimeout(ChannelResponse resp)
    {
        if (onTimeout != null && resp.topic == "v1_0:private_rooms:channel")
        {
            onTimeout(resp);
        }
    }
}
