/*
 * Builds room-info channel messages and returns them for the caller to send. It also defines
 * BestRoomReceivedModel, a plain holder for a chosen room. Both sub-room getters wrap a single
 * room_id and differ only in the event name, one plain and one for tournaments.
 */
using Newtonsoft.Json.Linq;

public class RoomInfoChannel
{
    public static ClientChannelEvent open()
    {
        JObject data = new JObject();
        JObject wrappedData = ChannelRequest.Create(data);

        ChannelJoinRequest channelRequest = new ChannelJoinRequest("v1_0:room_info:channel", wrappedData);
        ClientChannelEvent clientChannelEvent = new ClientChannelEvent(ClientChannelEventType.Join, channelRequest);
        return clientChannelEvent;
    }


    public static ClientChannelEvent getSubRoomsList(string roomId)
    {
        JObject data = ChannelRequest.Create(new JObject {
            { "room_id", roomId }
        });

        // The event asks for a best room rather than a list, whatever the method name suggests.
        // Any answer arrives elsewhere, not as this method's return value.
        ChannelEventRequest result = new ChannelEventRequest("v1_0:room_info:channel", "get:best_room", data);
        ClientChannelEvent clientChannelEvent = new ClientChannelEvent(ClientChannelEventType.Event, result);
        return clientChannelEvent;
    }

    public static ClientChannelEvent getTournamentSubRoomList(string roomId)
    {
        JObject data = ChannelRequest.Create(new JObject {
            { "room_id", roomId }
        });
        ChannelEventRequest result = new ChannelEventRequest("v1_0:room_info:channel", "get:tournament_best_room", data);
        ClientChannelEvent clientChannelEvent = new ClientChannelEvent(ClientChannelEventType.Event, result);
        return clientChannelEvent;
    }

    public static ClientChannelEvent leave()
    {
        ChannelLeaveRequest channelLeaveRequest = new ChannelLeaveRequest("v1_0:room_info:channel", null);
        ClientChannelEvent clientChannelEvent = new ClientChannelEvent(ClientChannelEventType.Leave, channelLeaveRequest);
        return clientChannelEvent;
    }
}

/// <summary>
/// The fields are public and mutable, and the constructor only copies its arguments without
/// checking them, so isValid is the check callers have.
/// </summary>
public class BestRoomReceivedModel
{
    public string roomId;
    public string subRoomId;
    public int maxPlayersCount;
    public long minBuyIn;
    public BestRoomReceivedModel(string roomId, string subRoomId, int maxPlayersCount, long minBuyIn)
    {
        this.roomId = roomId;
        this.subRoomId = subRoomId;
        this.maxPlayersCount = maxPlayersCount;
        this.minBuyIn = minBuyIn;
    }

    public bool isValid()
    {
        // roomId and minBuyIn are not inspected. For example, subRoomId "r1" with maxPlayersCount
        // 0 is invalid, while maxPlayersCount 6 with a null roomId passes.
        return this != null && subRoomId != null && maxPlayersCount > 0;
    }
}
