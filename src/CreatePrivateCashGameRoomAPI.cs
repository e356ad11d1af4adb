/*
 * Requests a new private cash game room. createPrivateCashGameRoom stores the three callbacks in
 * fields, builds open and leave events for the private rooms channel and hands them, with the
 * caller's create event, to a new ChannelRequestHandler that waits for the
 * create_private_cash_game_room reply. The handler methods below forward to those fields, so a
 * second call on the same instance replaces the first call's callbacks.
 */
using System;
using UnityEngine;
using Newtonsoft.Json.Linq;
public class CreatePrivateCashGameRoomAPI
{
    private Action<ChannelResponse> onSuccess;
    private Action<ChannelResponse> onError;
    private Action<ChannelResponse> onTimeout;

    public CreatePrivateCashGameRoomAPI()
    {
    }

    public void createPrivateCashGameRoom(ClientChannelEvent createPrivateCashGameRoomEvent, Action<ChannelResponse> onSuccess, Action<ChannelResponse> onError, Action<ChannelResponse> onTimeout)
    {
        this.onSuccess = onSuccess;
        this.onError = onError;
        this.onTimeout = onTimeout;

        ClientChannelEvent channelOpenRequest = PrivateRoomsChannel.open();
        ClientChannelEvent channelCloseRequest = PrivateRoomsChannel.leave();

        ChannelRequestHandler channelRequestHandler = new ChannelRequestHandler(channelOpenRequest, createPrivateCashGameRoomEvent, channelCloseRequest);
        channelRequestHandler.execute("create_private_cash_game_room:reply", onCreatePrivateCashGameRoomEventReply, onChannelOpenError, onChannelOpenTimeout);
    }

    /// <summary>
    /// Success is forwarded whatever its topic, unlike errors and timeouts.
    /// </summary>
    public void onCreatePrivateCashGameRoomEventReply(ChannelResponse channelResponse)
    {
        if (onSuccess != null)
        {
            onSuccess(channelResponse);
        }
    }

    public void onChannelOpenError(ChannelResponse resp)
    {
        // Errors from any other topic, or with no callback set, are dropped without logging.
        if (onError != null && resp.topic == "v1_0:private_rooms:channel")
        {
            onError(resp);
        }
    }

    public void onChannelOpenTimeout(ChannelResponse resp)
    {
        if (onTimeout != null && resp.topic == "v1_0:private_rooms:channel")
        {
            onTimeout(resp);
        }
    }
}
