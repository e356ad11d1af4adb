/*
 * Fetches a sub room list over the room info channel and hands the reply, error or timeout to
 * callbacks stored in fields. getSubRoomList places the caller's event between the RoomInfoChannel
 * open and leave events in a ChannelRequestHandler, then waits for the "room_info:sub_room" reply.
 */
using UnityEngine;
using System;

public class RoomInfoGetSubRoomListApi
{
    Action<ChannelResponse> onSuccess;
    Action<ChannelResponse> onError;
    Action<ChannelResponse> onTimeout;

    public void getSubRoomList(ClientChannelEvent getSubRoomListEvent, Action<ChannelResponse> onSuccess, Action<ChannelResponse> onError, Action<ChannelResponse> onTimeout)
    {
        // Stored before execute so the handlers below can reach them; a later call overwrites
        // them.
        this.onSuccess = onSuccess;
        this.onError = onError;
        this.onTimeout = onTimeout;

        ClientChannelEvent roomInfoChannelOpenEvent = RoomInfoChannel.open();
        ClientChannelEvent roomInfoChannelLeaveEvent = RoomInfoChannel.leave();
        ChannelRequestHandler channelRequestHandler = new ChannelRequestHandler(roomInfoChannelOpenEvent, getSubRoomListEvent, roomInfoChannelLeaveEvent);
        channelRequestHandler.execute("room_info:sub_room", onSubRoomListReply, onChannelOpenError, onChannelOpenTimeout);
    }

    public void onSubRoomListReply(ChannelResponse channelResponse)
    {
        // The reply is forwarded without any topic check.
        if (onSuccess != null)
        {
            onSuccess(channelResponse);
        }
    }

    public void onChannelOpenError(ChannelResponse resp)
    {
        // Errors and timeouts reach the caller only when their topic is the v1_0 room info
        // channel; any other topic, or a null callback, means the response is ignored.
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
