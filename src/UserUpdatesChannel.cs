/*
 * Builds messages for the user-updates channel. open and leave return their Join and Leave
 * requests for the caller to send. Each get method instead builds an Event request, publishes it
 * at once through PubSub.Broadcast under CLIENT_CHANNEL_EVENT and returns nothing. Several event
 * names match ones sent on the lobby and room-info topics, but here they go to the user-updates
 * topic.
 */
using Newtonsoft.Json.Linq;
using UnityEngine;

public class UserUpdatesChannel
{
    public static ClientChannelEvent open()
    {
        JObject data = new JObject();
        JObject wrappedData = ChannelRequest.Create(data);
        ChannelJoinRequest channelRequest = new ChannelJoinRequest("v2_0:user_updates:channel", wrappedData);
        ClientChannelEvent clientChannelEvent = new ClientChannelEvent(ClientChannelEventType.Join, channelRequest);
        return clientChannelEvent;
    }

    /// <summary>
    /// Sends the same payload and event name as RoomInfoChannel.getSubRoomsList, but broadcasts at
    /// once instead of returning, so the caller gets no handle to the message.
    /// </summary>
    public static void getSubRoomsList(string roomId)
    {
        JObject data = ChannelRequest.Create(new JObject {
            { "room_id", roomId }
        });
        ChannelEventRequest result = new ChannelEventRequest("v2_0:user_updates:channel", "get:best_room", data);
        ClientChannelEvent clientChannelEvent = new ClientChannelEvent(ClientChannelEventType.Event, result);
        PubSub.Broadcast(PubSubSubscriptionsType.CLIENT_CHANNEL_EVENT, clientChannelEvent);
    }


    public static void getCashGameQuickPlayInfo()
    {
        JObject data = new JObject();
        JObject wrappedData = ChannelRequest.Create(data);
        ChannelEventRequest channelEvent = new ChannelEventRequest("v2_0:user_updates:channel", "get:quick_cash_game_play_info", wrappedData);
        ClientChannelEvent clientChannelEvent = new ClientChannelEvent(ClientChannelEventType.Event, channelEvent);
         PubSub.Broadcast(PubSubSubscriptionsType.CLIENT_CHANNEL_EVENT, clientChannelEvent);
    }
    /// <summary>
    /// Tournament counterpart of getSubRoomsList: the room_id payload is identical, and only the
    /// event name differs.
    /// </summary>
    public static void getTournamentSubRoomList(string roomId)
    {
        JObject data = ChannelRequest.Create(new JObject {
            { "room_id", roomId }
        });
        ChannelEventRequest result = new ChannelEventRequest("v2_0:user_updates:channel", "get:tournament_best_room", data);
        ClientChannelEvent clientChannelEvent = new ClientChannelEvent(ClientChannelEventType.Event, result);
        PubSub.Broadcast(PubSubSubscriptionsType.CLIENT_CHANNEL_EVENT, clientChannelEvent);
    }

    public static void getTournamentQuickPlayInfo()
    {
        JObject data = new JObject();
        JObject wrappedData = ChannelRequest.Create(data);
        ChannelEventRequest channelEvent = new ChannelEventRequest("v2_0:user_updates:channel", "get:quick_tournament_game_play_info", wrappedData);
        ClientChannelEvent clientChannelEvent = new ClientChannelEvent(ClientChannelEventType.Event, channelEvent);
        PubSub.Broadcast(PubSubSubscriptionsType.CLIENT_CHANNEL_EVENT, clientChannelEvent);
    }


    /// <summary>
    /// Requests gifts with an empty wrapped payload; any reply arrives elsewhere, not through this
    /// method.
    /// </summary>
    public static void getGifts()
    {
        JObject data = new JObject();
        JObject wrappedData = ChannelRequest.Create(data);
        ChannelEventRequest channelEvent = new ChannelEventRequest("v2_0:user_updates:channel", "get:gifts", wrappedData);
        ClientChannelEvent clientChannelEvent = new ClientChannelEvent(ClientChannelEventType.Event, channelEvent);
        PubSub.Broadcast(PubSubSubscriptionsType.CLIENT_CHANNEL_EVENT, clientChannelEvent);
    }

    /// <summary>
    /// Returned rather than broadcast, unlike the get methods, so the caller must send it.
    /// </summary>
    public static ClientChannelEvent leave()
    {
        ChannelLeaveRequest channelLeaveRequest = new ChannelLeaveRequest("v2_0:user_updates:channel", null);
        ClientChannelEvent clientChannelEvent = new ClientChannelEvent(ClientChannelEventType.Leave, channelLeaveRequest);
        return clientChannelEvent;
    }
}
