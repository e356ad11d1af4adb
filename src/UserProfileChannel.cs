/*
 * Builds user-profile channel messages and returns them unsent: a Join, three Event requests and a
 * Leave, all on one fixed topic. Each event payload is a small JObject wrapped by
 * ChannelRequest.Create before it goes into the request.
 */
using Newtonsoft.Json.Linq;
using System;

public class UserProfileChannel
{
    public static ClientChannelEvent open()
    {
        JObject data = new JObject();
        JObject wrappedData = ChannelRequest.Create(data);

        ChannelJoinRequest channelRequest = new ChannelJoinRequest("v2_0:user_profile:channel", wrappedData);
        ClientChannelEvent clientChannelEvent = new ClientChannelEvent(ClientChannelEventType.Join, channelRequest);
        return clientChannelEvent;
    }

    public static ClientChannelEvent getAllAvatars(string avatarsTimeStamp)
    {
        // avatarsTimeStamp is sent as a string under avatars_time_stamp; the method neither parses
        // nor compares it.
        JObject data = ChannelRequest.Create(new JObject {
            { "avatars_time_stamp", avatarsTimeStamp }
        });

        ChannelEventRequest result = new ChannelEventRequest("v2_0:user_profile:channel", "get:avatars", data);
        ClientChannelEvent clientChannelEvent = new ClientChannelEvent(ClientChannelEventType.Event, result);
        return clientChannelEvent;
    }

    public static ClientChannelEvent getGameplayProfile(String id)
    {
        UnityEngine.Debug.Log("Getting profile of: " + id);
        // The id is both logged and sent as user_id. The event name carries its own prefix,
        // separate from the topic's.
        JObject data = ChannelRequest.Create(new JObject {
            { "user_id", id }
        });

        ChannelEventRequest result = new ChannelEventRequest("v2_0:user_profile:channel", "v3:get:gameplay_profile", data);
        ClientChannelEvent clientChannelEvent = new ClientChannelEvent(ClientChannelEventType.Event, result);
        return clientChannelEvent;
    }

    public static ClientChannelEvent updateProfile(string aliasName, String name, String profilePicUrl)
    {
        // All three keys are written every time, so a null argument still yields its key in the
        // payload rather than being left out.
        JObject data = ChannelRequest.Create(new JObject {
            { "alias", aliasName },
            { "name", name },
            { "profile_pic_url", profilePicUrl },
        });

        ChannelEventRequest result = new ChannelEventRequest("v2_0:user_profile:channel", "update:profile", data);
        ClientChannelEvent clientChannelEvent = new ClientChannelEvent(ClientChannelEventType.Event, result);
        return clientChannelEvent;
    }

    public static ClientChannelEvent leave()
    {
        ChannelLeaveRequest channelLeaveRequest = new ChannelLeaveRequest("v2_0:user_profile:channel", null);
        ClientChannelEvent clientChannelEvent = new ClientChannelEvent(ClientChannelEventType.Leave, channelLeaveRequest);
        return clientChannelEvent;
    }
}
