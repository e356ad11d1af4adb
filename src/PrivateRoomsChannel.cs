/*
 * Builds ClientChannelEvent messages for the private-rooms topic and returns them unsent. open and
 * leave build their Join and Leave requests directly. The two room calls route through
 * getClientChannelEvent, which fixes the topic and the Event type, so only the event name and
 * payload vary.
 */
using Newtonsoft.Json.Linq;
using System;

public class PrivateRoomsChannel
{
    public static ClientChannelEvent open()
    {
        JObject data = new JObject();
        JObject wrappedData = ChannelRequest.Create(data);

        ChannelJoinRequest channelRequest = new ChannelJoinRequest("v1_0:private_rooms:channel", wrappedData);
        ClientChannelEvent clientChannelEvent = new ClientChannelEvent(ClientChannelEventType.Join, channelRequest);
        return clientChannelEvent;
    }

    public static ClientChannelEvent getPrivateCashGameRooms()
    {
        String eventName = "get:private_cash_game_rooms";
        JObject data = new JObject();
        JObject wrappedData = ChannelRequest.Create(data);
        return getClientChannelEvent(eventName, wrappedData);
    }

    public static ClientChannelEvent createPrivateCashGameRoom(String tableName, int playersCount, int minBuyIn, int maxBuyIn, string tableSpeed)
    {
        String eventName = "create:private_cash_game_room";
        // The five arguments are sent unchanged under snake_case keys. tableSpeed stays a free
        // string, and the buy-in bounds and seat count go out as plain integers.
        JObject data = ChannelRequest.Create(new JObject {
            { "table_name", tableName },
            { "players_count", playersCount },
            { "min_buy_in", minBuyIn },
            { "max_buy_in", maxBuyIn },
            { "table_speed", tableSpeed }
        });
        return getClientChannelEvent(eventName, data);
    }

    public static ClientChannelEvent leave()
    {
        ChannelLeaveRequest channelLeaveRequest = new ChannelLeaveRequest("v1_0:private_rooms:channel", null);
        ClientChannelEvent clientChannelEvent = new ClientChannelEvent(ClientChannelEventType.Leave, channelLeaveRequest);
        return clientChannelEvent;
    }

    /// <summary>
    /// Shared tail of the event methods: any event name given here is sent on the private-rooms
    /// topic. A new request therefore needs only its name and a payload already wrapped by
    /// ChannelRequest.Create.
    /// </summary>
    private static ClientChannelEvent getClientChannelEvent(String eventName, JObject data)
    {
        ChannelEventRequest channelEvent = new ChannelEventRequest("v1_0:private_rooms:channel", eventName, data);
        ClientChannelEvent clientChannelEvent = new ClientChannelEvent(ClientChannelEventType.Event, channelEvent);
        return clientChannelEvent;
    }
}
