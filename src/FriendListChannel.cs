/*
 * Builds the messages for the friend list channel: join and leave, plus events that search users,
 * read the friend, sent-request and received-request lists, and send or answer friend requests.
 * Each method returns a ClientChannelEvent and sends nothing itself. Payloads go through
 * ChannelRequest.Create, and getClientChannelEvent addresses every event to the same topic as the
 * join.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

public class FriendListChannel
{
    public static ClientChannelEvent open()
    {
        // The join sends an empty object as request data, so it passes no parameters.
        JObject data = new JObject {
            };
        JObject channelRequest = ChannelRequest.Create(data);
        ChannelJoinRequest channelJoinRequest = new ChannelJoinRequest("v1_0:friend_list:channel", channelRequest);
        ClientChannelEvent clientChannelEvent = new ClientChannelEvent(ClientChannelEventType.Join, channelJoinRequest);
        return clientChannelEvent;
    }

    /// <summary>
    /// Search results are paged: offset and limit go out as integers under off_set and limit,
    /// together with the alias text to match.
    /// </summary>
    public static ClientChannelEvent friendSearchText(string aliasName, int offset, int limit)
    {
        string eventName = "get:friends_search_list";

        JObject data = new JObject {
          {"alias_name", aliasName},
          {"off_set", offset},
          {"limit", limit}
        };

        JObject requestData = ChannelRequest.Create(data);
        return getClientChannelEvent(eventName, requestData);
    }

    /// <summary>
    /// The three list requests share one payload shape, a time_stamp string passed through
    /// unchanged; they differ only in event name.
    /// </summary>
    public static ClientChannelEvent getFriendsList(string timeStamp)
    {
        string eventName = "get:friends_list";

        JObject data = new JObject { { "time_stamp", timeStamp } };

        JObject requestData = ChannelRequest.Create(data);
        return getClientChannelEvent(eventName, requestData);
    }

    /// <summary>
    /// Sends the other user's ID as friend_user_id, the same key that updateFriendRequest uses.
    /// </summary>
    public static ClientChannelEvent addFriendsRequest(string userId)
    {
        string eventName = "add:friends_request";

        JObject data = new JObject { { "friend_user_id", userId } };

        JObject requestData = ChannelRequest.Create(data);
        return getClientChannelEvent(eventName, requestData);
    }

    /// <summary>
    /// status is passed through as given, with no check against a set of allowed values.
    /// </summary>
    public static ClientChannelEvent updateFriendRequest(string userId, string status)
    {
        string eventName = "update:request_status";

        JObject data = new JObject {
            { "friend_user_id", userId},
            { "status", status }
        };

        JObject requestData = ChannelRequest.Create(data);
        return getClientChannelEvent(eventName, requestData);
    }

    public static ClientChannelEvent getFriendRequestSentList(string timeStamp)
    {
        string eventName = "get:sent_request_list";

        JObject data = new JObject { { "time_stamp", timeStamp } };

        JObject requestData = ChannelRequest.Create(data);
        return getClientChannelEvent(eventName, requestData);
    }

    public static ClientChannelEvent getFriendRequestReceivedList(string timeStamp)
    {
        string eventName = "get:receive_request_list";

        JObject data = new JObject { { "time_stamp", timeStamp } };

        JObject requestData = ChannelRequest.Create(data);
        return getClientChannelEvent(eventName, requestData);
    }

    public static ClientChannelEvent leave()
    {
        ChannelLeaveRequest channelLeaveRequest = new ChannelLeaveRequest("v1_0:friend_list:channel", null);
        ClientChannelEvent clientChannelEvent = new ClientChannelEvent(ClientChannelEventType.Leave, channelLeaveRequest);
        return clientChannelEvent;
    }

    /// <summary>
    /// Keep this topic equal to the one in open and leave, so that events reach the joined channel.
    /// </summary>
    private static ClientChannelEvent getClientChannelEvent(string eventName, JObject data)
    {
        ChannelEventRequest channelEventRequest = new ChannelEventRequest("v1_0:friend_list:channel", eventName, data);
        ClientChannelEvent clientChannelEvent = new ClientChannelEvent(ClientChannelEventType.Event, channelEventRequest);
        return clientChannelEvent;
    }
}
