/*
 * Builds the client messages for the games channel: open wraps an empty payload in a join event,
 * getGames wraps one in a "get:games" event, and leave sends a leave event with no payload. All
 * three use the same channel name string, so changing it in one method but not the others would
 * send them to different channels.
 */
using Newtonsoft.Json.Linq;

public class GamesChannel
{
    public static ClientChannelEvent open()
    {
        JObject data = new JObject();
        JObject channelData = ChannelRequest.Create(data);

        ChannelJoinRequest request = new ChannelJoinRequest("v2_0:games:channel", channelData);
        ClientChannelEvent channelEvent = new ClientChannelEvent(ClientChannelEventType.Join, request);
        return channelEvent;
    }

    public static ClientChannelEvent getGames()
    {
        JObject data = new JObject();
        JObject channelData = ChannelRequest.Create(data);

        ChannelEventRequest request = new ChannelEventRequest("v2_0:games:channel", "get:games", channelData);
        ClientChannelEvent channelEvent = new ClientChannelEvent(ClientChannelEventType.Event, request);
        return channelEvent;
    }

    public static ClientChannelEvent leave()
    {
        // Unlike the join and event requests, the leave request carries null rather than a payload
        // built by ChannelRequest.Create.
        ChannelLeaveRequest request = new ChannelLeaveRequest("v2_0:games:channel", null);
        ClientChannelEvent channelEvent = new ClientChannelEvent(ClientChannelEventType.Leave, request);
        return channelEvent;
    }
}
