/*
 * Builds messages for the social-user channel: a Join from open, a Leave from leave, and Event
 * requests for login, token checks, feedback, invites, account merging, point redemption and
 * shared links. Every event goes through getClientChannelEventEvent, which pins the topic and the
 * Event type. Each payload passes through ChannelRequest.Create before that. All methods return
 * the message unsent.
 */
using Newtonsoft.Json.Linq;
using System;

public class SocialChannel
{
    public static ClientChannelEvent open()
    {
        JObject data = new JObject();
        JObject wrappedData = ChannelRequest.Create(data);

        ChannelJoinRequest channelRequest = new ChannelJoinRequest("v1_0:social_user:channel", wrappedData);
        ClientChannelEvent clientChannelEvent = new ClientChannelEvent(ClientChannelEventType.Join, channelRequest);
        return clientChannelEvent;
    }

    /// <summary>
    /// The login payload has two top-level keys, access_token and a nested device_info object,
    /// wrapped together in one request.
    /// </summary>
    public static ClientChannelEvent facebookLogin(string accessToken, DeviceDetails deviceDetails)
    {
        UnityEngine.Debug.Log("Doing facebook login");
        string eventName = "facebook:login";

        JObject data = new JObject();
        data["access_token"] = accessToken;

        JObject deviceInfo = new JObject();
        deviceInfo["device_id"] = deviceDetails.deviceId;
        // channel is a fixed label rather than a DeviceDetails value. source_type is always the
        // string form of InstallSourceType.UNKNOWN, with source_value left null.
        deviceInfo["channel"] = "Unity";
        deviceInfo["platform"] = deviceDetails.platform;
        deviceInfo["product"] = deviceDetails.product;
        deviceInfo["model"] = deviceDetails.deviceModel;
        deviceInfo["os_version"] = deviceDetails.deviceOS;
        deviceInfo["app_version"] = deviceDetails.version;
        deviceInfo["time_zone"] = deviceDetails.timeZone;
        deviceInfo["language"] = deviceDetails.language;
        deviceInfo["source_type"] = InstallSourceType.UNKNOWN.ToString();
        deviceInfo["source_value"] = null;
        data["device_info"] = deviceInfo;

        JObject wrappedData = ChannelRequest.Create(data);
        return getClientChannelEventEvent(eventName, wrappedData);
    }

    public static ClientChannelEvent facebookVerifyAccessToken(string accessToken)
    {
        String eventName = "facebook:verify";
        JObject data = ChannelRequest.Create( new JObject {
            { "access_token", accessToken }
        });
        return getClientChannelEventEvent(eventName,data);
    }

    public static ClientChannelEvent feedback(int rating, String message, String comment)
    {
        String eventName = "user:feedback";
        JObject data = ChannelRequest.Create(new JObject {
            { "rating", rating },
            { "message", message },
            { "comment", comment }
        });
        return getClientChannelEventEvent(eventName, data);
    }

    public static ClientChannelEvent appInvite(long count)
    {
        String eventName = "app:invite";
        JObject data = ChannelRequest.Create(null);
        return getClientChannelEventEvent(eventName, data);
    }

    public static ClientChannelEvent mergeUser(string token , bool isFirstTimeOpen)
    {
        String eventName = "merge:facebook_user";
        // first_time_open is sent as a JSON boolean alongside the token.
        JObject data = ChannelRequest.Create(new JObject {
            { "token", token },
            { "first_time_open", isFirstTimeOpen }
        });
        return getClientChannelEventEvent(eventName, data);
    }

    public static ClientChannelEvent leave()
    {
        ChannelLeaveRequest channelLeaveRequest = new ChannelLeaveRequest("v1_0:social_user:channel", null);
        ClientChannelEvent clientChannelEvent = new ClientChannelEvent(ClientChannelEventType.Leave, channelLeaveRequest);
        return clientChannelEvent;
    }

    /// <summary>
    /// This builder takes a payload that is already wrapped by ChannelRequest.Create, so each
    /// caller must do the wrapping itself before handing the payload over.
    /// </summary>
    private static ClientChannelEvent getClientChannelEventEvent(String eventName, JObject data)
    {
        ChannelEventRequest channelEvent = new ChannelEventRequest("v1_0:social_user:channel", eventName, data);
        ClientChannelEvent clientChannelEvent = new ClientChannelEvent(ClientChannelEventType.Event, channelEvent);
        return clientChannelEvent;
    }


    public static ClientChannelEvent branchCredits(int credits, string bucketType)
    {
        String eventName = "user:redeem_points";
        // credits is sent under credit_amount and bucketType under bucket, both as given.
        JObject data = ChannelRequest.Create(new JObject {
            { "credit_amount", credits },
            { "bucket", bucketType }
        });
        return getClientChannelEventEvent(eventName, data);
    }

    public static ClientChannelEvent sharedLink(string linkUrl, string gameId)
    {
        String eventName = "user:shared_link";
        JObject data = new JObject {
            { "shared_link", linkUrl }
        };

        // game_id is added only when gameId has text. For example, null and "" both yield a
        // payload with shared_link alone, while "g1" adds game_id "g1".
        if (!string.IsNullOrEmpty(gameId))
        {
            data["game_id"] = gameId;
        }

        JObject wrappedData = ChannelRequest.Create(data);
        return getClientChannelEventEvent(eventName, wrappedData);
    }

}
