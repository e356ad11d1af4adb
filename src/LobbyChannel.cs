/*
 * Builds the client messages for the lobby channel and returns them without sending anything, so
 * the caller must dispatch each result. There is one Join message, several Event messages and one
 * Leave message, all on the same fixed topic string. Each method first wraps its payload with
 * ChannelRequest.Create. It then puts the payload in a join, event or leave request and wraps that
 * in a ClientChannelEvent tagged with the matching type. The topic a caller joins through open is
 * the same one that every event and the leave here name.
 */
using Newtonsoft.Json.Linq;
using UnityEngine;

public class LobbyChannel
{
    /// <summary>
    /// The join payload is an empty object passed through ChannelRequest.Create, and the wrapped
    /// result is logged before the request is built.
    /// </summary>
    public static ClientChannelEvent open()
    {
        JObject data = new JObject();
        JObject wrappedData = ChannelRequest.Create(data);
        Debug.Log(wrappedData.ToString());

        ChannelJoinRequest channelRequest = new ChannelJoinRequest("v3_0:lobby:channel", wrappedData);
        ClientChannelEvent clientChannelEvent = new ClientChannelEvent(ClientChannelEventType.Join, channelRequest);
        return clientChannelEvent;
    }

    public static ClientChannelEvent getLobbyInfo()
    {
        Debug.Log("Getting Lobby Info");
        // Unlike the other getters, this passes null rather than an empty JObject to
        // ChannelRequest.Create, so any difference in the wrapped payload comes from how Create
        // treats null. The event name carries its own prefix, separate from the topic's.
        JObject data = ChannelRequest.Create(null);
        ChannelEventRequest channelEvent = new ChannelEventRequest(
            "v3_0:lobby:channel", "v4:get:lobby_info", data);
        ClientChannelEvent clientChannelEvent = new ClientChannelEvent(ClientChannelEventType.Event, channelEvent);
        return clientChannelEvent;
    }

    public static ClientChannelEvent getLeaderboardInfo()
    {
        JObject data = new JObject();
        JObject wrappedData = ChannelRequest.Create(data);
        ChannelEventRequest channelEvent = new ChannelEventRequest("v3_0:lobby:channel", "get:leaderboard_info", wrappedData);
        ClientChannelEvent clientChannelEvent = new ClientChannelEvent(ClientChannelEventType.Event, channelEvent);
        return clientChannelEvent;
    }

    public static ClientChannelEvent getAchievementsDetails()
    {
        JObject data = new JObject();
        JObject wrappedData = ChannelRequest.Create(data);
        ChannelEventRequest channelEvent = new ChannelEventRequest("v3_0:lobby:channel", "get:achievements_details", wrappedData);
        ClientChannelEvent clientChannelEvent = new ClientChannelEvent(ClientChannelEventType.Event, channelEvent);
        return clientChannelEvent;
    }

    public static ClientChannelEvent getCashGameQuickPlayInfo()
    {
        JObject data = new JObject();
        JObject wrappedData = ChannelRequest.Create(data);
        ChannelEventRequest channelEvent = new ChannelEventRequest("v3_0:lobby:channel", "get:quick_cash_game_play_info", wrappedData);
        ClientChannelEvent clientChannelEvent = new ClientChannelEvent(ClientChannelEventType.Event, channelEvent);
        return clientChannelEvent;
    }

    public static ClientChannelEvent getTournamentQuickPlayInfo()
    {
        JObject data = new JObject();
        JObject wrappedData = ChannelRequest.Create(data);
        ChannelEventRequest channelEvent = new ChannelEventRequest("v3_0:lobby:channel", "get:quick_tournament_game_play_info", wrappedData);
        ClientChannelEvent clientChannelEvent = new ClientChannelEvent(ClientChannelEventType.Event, channelEvent);
        return clientChannelEvent;
    }
    public static ClientChannelEvent updateDeviceInfo(DeviceDetails deviceDetails)
    {
        // Seven device fields are copied from DeviceDetails under server-side keys; for example,
        // deviceModel goes out as model and deviceOS as os_version. The set matches the
        // device_info block that SocialChannel sends at login, minus device_id, channel and the
        // source fields.
        JObject data = ChannelRequest.Create(new JObject {
            { "platform", deviceDetails.platform },
            { "product", deviceDetails.product },
            { "model", deviceDetails.deviceModel },
            { "os_version", deviceDetails.deviceOS },
            { "app_version", deviceDetails.version },
            { "time_zone", deviceDetails.timeZone },
            { "language", deviceDetails.language },
        });

        ChannelEventRequest channelEvent = new ChannelEventRequest("v3_0:lobby:channel", "update:device_info", data);
        ClientChannelEvent clientChannelEvent = new ClientChannelEvent(ClientChannelEventType.Event, channelEvent);
        return clientChannelEvent;
    }
    public static ClientChannelEvent leave()
    {
        // Leave requests carry no data at all, not even a wrapped empty object.
        ChannelLeaveRequest channelLeaveRequest = new ChannelLeaveRequest("v3_0:lobby:channel", null);
        ClientChannelEvent clientChannelEvent = new ClientChannelEvent(ClientChannelEventType.Leave, channelLeaveRequest);
        return clientChannelEvent;
    }
}
