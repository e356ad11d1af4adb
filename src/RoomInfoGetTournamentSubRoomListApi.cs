/*
 * Fetches the tournament sub room list over the room info channel. getTournamentSubRoomList stores
 * the three callbacks, places the caller's event between the RoomInfoChannel open and leave events
 * in a ChannelRequestHandler, and waits for the "room_info:tournament_sub_room" reply. The reply
 * goes to onSuccess if it is set, while errors and timeouts are filtered by topic.
 */
using UnityEngine;
using System;

public class RoomInfoGetTournamentSubRoomListApi
{
    Action<ChannelResponse> onSuccess;
    Action<ChannelResponse> onError;
    Action<ChannelResponse> onTimeout;

    public void getTournamentSubRoomList(ClientChannelEvent getTournamentSubRoomListEvent, Action<ChannelResponse> onSuccess, Action<ChannelResponse> onError, Action<ChannelResponse> onTimeout)
    {
        this.onSuccess = onSuccess;
        this.onError = onError;
        this.onTimeout = onTimeout;

        ClientChannelEvent roomInfoChannelOpenEvent = RoomInfoChannel.open();
        ClientChannelEvent roomInfoChannelLeaveEvent = RoomInfoChannel.leave();
        ChannelRequestHandler channelRequestHandler = new ChannelRequestHandler(roomInfoChannelOpenEvent, getTournamentSubRoomListEvent, roomInfoChannelLeaveEvent);
        channelRequestHandler.execute("room_info:tournament_sub_room", onTournamentSubRoomListReply, onChannelOpenError, onChannelOpenTimeout);
    }

    public void onTournamentSubRoomListReply(ChannelResponse channelResponse)
    {
        // There is no topic check here, unlike the error and timeout handlers.
        if (onSuccess != null)
        {
            onSuccess(channelResponse);
        }
    }

    public void onChannelOpenError(ChannelResponse resp)
    {
        // Only responses on the v1_0 room info channel topic are forwarded; with a null callback
        // or another topic the response is ignored.
        if (onError != null && resp.topic == "v1_0:room_info:channel")
        {
            onError(resp);
        }
    }

    public void onChannelOpenTimeout(ChannelResponse resp)
    {
        if (onTimeout != null && resp.topic == "v1_0:room_info:channel")
        {
            onTimeout(resp);
        }
    }
}
