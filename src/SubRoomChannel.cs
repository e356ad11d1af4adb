/*
 * Builds and sends table messages for one sub room at a time. Every method derives its topic from
 * the sub-room id and the room type through topicForRoom, so tournament and other tables share the
 * same event names on different topics. open returns its Join request for the caller to send. The
 * gameplay, chat, gift and leave methods publish their ClientChannelEvent themselves through
 * PubSub.Broadcast under CLIENT_CHANNEL_EVENT, most of them via BroadcastEvent. Callers must pass
 * the same roomType for a sub room each time, or the events go to a different topic than the one
 * joined.
 */
using Newtonsoft.Json.Linq;
using System;
using UnityEngine;

public class SubRoomChannel
{
    /// <summary>
    /// watch is the only field of the join payload; the sub-room id appears only in the topic, not
    /// in the payload.
    /// </summary>
    public static ClientChannelEvent open(string subRoomId, bool watch, SelectedRoomType roomType)
    {
        JObject data = new JObject();
        data["watch"] = watch;
        String topic = topicForRoom(subRoomId, roomType);
        Debug.Log("Opening Sub Room in watch: " + subRoomId + " " + watch + " " + topic);
        JObject wrappedData = ChannelRequest.Create(data);
        ChannelJoinRequest channelRequest = new ChannelJoinRequest(topic, wrappedData);
        ClientChannelEvent clientChannelEvent = new ClientChannelEvent(ClientChannelEventType.Join, channelRequest);
        return clientChannelEvent;
    }

    /// <summary>
    /// Uses the same event name as joinSubRoomWithChips but hands a null payload to
    /// ChannelRequest.Create, so the two differ only by whether chips is present.
    /// </summary>
    public static void joinSubRoom(String subRoomId, SelectedRoomType roomType)
    {
        Debug.Log("Joining Sub Room " + subRoomId);
        String eventName = "join:sub_room";
        JObject data = ChannelRequest.Create(null);
        String topic = topicForRoom(subRoomId, roomType);
        BroadcastEvent(topic, eventName, data);
    }

    public static void getGameplayState(String subRoomId, SelectedRoomType roomType)
    {
        Debug.Log("Getting Gameplay State");
        String eventName = "get:gameplay_state";
        JObject data = ChannelRequest.Create(null);
        String topic = topicForRoom(subRoomId, roomType);
        BroadcastEvent(topic, eventName, data);
    }

    public static void getHoleCards(String subRoomId, SelectedRoomType roomType)
    {
        Debug.Log("Getting Hole Cards");
        String eventName = "get:hole_cards";
        JObject data = ChannelRequest.Create(null);
        String topic = topicForRoom(subRoomId, roomType);
        BroadcastEvent(topic, eventName, data);
    }

    public static void joinSubRoomWithChips(String subRoomId, long chips, SelectedRoomType roomType)
    {
        Debug.Log("Joining Sub Room With Chips" + chips);
        String eventName = "join:sub_room";
        // chips goes as a JSON number; for example, 5000 gives a payload with chips 5000 before
        // wrapping.
        JObject data = ChannelRequest.Create(new JObject { { "chips", chips } });
        String topic = topicForRoom(subRoomId, roomType);
        BroadcastEvent(topic, eventName, data);
    }

    /// <summary>
    /// chairIndex identifies the sender's seat alongside the message text. sendEmoji uses the same
    /// shape, with emoji_id in place of message.
    /// </summary>
    public static void sendChat(String subRoomId, int chairIndex, String message, SelectedRoomType roomType)
    {
        Debug.Log("Sending chat in  Sub Room  " + subRoomId + " " + message);
        String eventName = "send:chat";
        JObject data = ChannelRequest.Create(new JObject {
            { "chair_index", chairIndex },
            { "message", message }
        });
        String topic = topicForRoom(subRoomId, roomType);
        BroadcastEvent(topic, eventName, data);
    }

    public static void sendEmoji(String subRoomId, int chairIndex, String emojiId, SelectedRoomType roomType)
    {

        Debug.Log("Sending Emoji in  Sub Room  " + subRoomId + " " + emojiId);
        String eventName = "send:emoji";
        JObject data = ChannelRequest.Create(new JObject {
            { "chair_index", chairIndex },
            { "emoji_id", emojiId },
        });
        String topic = topicForRoom(subRoomId, roomType);
        BroadcastEvent(topic, eventName, data);
    }

    /// <summary>
    /// No amount is sent; the payload is ChannelRequest.Create of null.
    /// </summary>
    public static void tipDealer(String subRoomId, SelectedRoomType roomType)
    {
        Debug.Log("Sending Tip Dealer in  Sub Room  " + subRoomId);
        String eventName = "tip:dealer";
        JObject data = ChannelRequest.Create(null);
        String topic = topicForRoom(subRoomId, roomType);
        BroadcastEvent(topic, eventName, data);
    }

    /// <summary>
    /// toChairIndex is nullable: a value targets one seat, while null still puts the chair_index
    /// key in the payload with no seat. sendGiftToAll relies on that null form to address the whole
    /// table.
    /// </summary>
    public static void sendGiftToOne(String subRoomId, int? toChairIndex, String giftID, String giftUrl, SelectedRoomType roomType)
    {
        Debug.Log("Sending gift in  Sub Room  " + subRoomId);
        String eventName = "action:send_gift";
        JObject data = ChannelRequest.Create(new JObject{
            { "gift_id", giftID },
            { "chair_index", toChairIndex },
            { "img_url", giftUrl }
        });
        String topic = topicForRoom(subRoomId, roomType);
        BroadcastEvent(topic, eventName, data);
    }

    public static void sendGiftToAll(String subRoomId, String giftID, String giftUrl, SelectedRoomType roomType)
    {
         // Reuses the single-target path with a null chair index instead of sending a distinct
         // event name.
         sendGiftToOne(subRoomId, null, giftID,  giftUrl,  roomType);
    }

    /// <summary>
    /// bet, call, check, raise and allIn all send action_request_id as given plus a nullable chips
    /// value, and the chips key stays in the payload even when no amount is given. They differ only
    /// in event name and key order.
    /// </summary>
    public static void bet(String subRoomId, long? chips, SelectedRoomType roomType, String actionRequestId)
    {
        Debug.Log("Doing bet in  Sub Room  " + subRoomId + "  " + actionRequestId);
        String eventName = "action:bet";
        JObject data = ChannelRequest.Create(new JObject {
            { "action_request_id", actionRequestId },
            { "chips", chips }
        });
        String topic = topicForRoom(subRoomId, roomType);
        BroadcastEvent(topic, eventName, data);
    }

    public static void call(String subRoomId, long? chips, SelectedRoomType roomType, String actionRequestId)
    {
        Debug.Log("Doing call in  Sub Room  " + subRoomId + "  " + actionRequestId);
        String eventName = "action:call";
        JObject data = ChannelRequest.Create(new JObject {
            { "action_request_id", actionRequestId },
            { "chips", chips }
        });
        String topic = topicForRoom(subRoomId, roomType);
        BroadcastEvent(topic, eventName, data);
    }

    public static void check(String subRoomId, long? chips, SelectedRoomType roomType, String actionRequestId)
    {
        Debug.Log("Doing check in  Sub Room  " + subRoomId + "  " + actionRequestId);
        String eventName = "action:check";
        JObject data = ChannelRequest.Create(new JObject {
            { "action_request_id", actionRequestId },
            { "chips", chips }
        });
        String topic = topicForRoom(subRoomId, roomType);
        BroadcastEvent(topic, eventName, data);
    }

    /// <summary>
    /// fold is the one action that sends no chips key at all.
    /// </summary>
    public static void fold(String subRoomId, SelectedRoomType roomType, String actionRequestId)
    {
        Debug.Log("Doing fold in  Sub Room  " + subRoomId + "  " + actionRequestId);
        String eventName = "action:fold";
        JObject data = ChannelRequest.Create(new JObject {
            { "action_request_id", actionRequestId }
        });
        String topic = topicForRoom(subRoomId, roomType);
        BroadcastEvent(topic, eventName, data);
    }

    public static void raise(String subRoomId, long? chips, SelectedRoomType roomType, String actionRequestId)
    {
        Debug.Log("Doing raise in  Sub Room  " + subRoomId + "  " + actionRequestId);
        String eventName = "action:raise";
        JObject data = ChannelRequest.Create(new JObject {
            { "chips", chips },
            { "action_request_id", actionRequestId },
        });
        String topic = topicForRoom(subRoomId, roomType);
        BroadcastEvent(topic, eventName, data);
    }

    public static void allIn(String subRoomId, long? chips, SelectedRoomType roomType, String actionRequestId)
    {
        Debug.Log("Doing All In in  Sub Room  " + subRoomId + "  " + actionRequestId);
        String eventName = "action:all_in";
        JObject data = ChannelRequest.Create(new JObject {
            { "chips", chips },
            { "action_request_id", actionRequestId },
        });
        String topic = topicForRoom(subRoomId, roomType);
        BroadcastEvent(topic, eventName, data);
    }

    /// <summary>
    /// Sends an action:leave Event on the table topic. This differs from leave, which sends a
    /// channel Leave request for the same topic.
    /// </summary>
    public static void leaveTable(String subRoomId, SelectedRoomType roomType)
    {
        Debug.Log("Doing Action Leave in Sub Room  " + subRoomId);
        String eventName = "action:leave";
        JObject data = ChannelRequest.Create(null);
        String topic = topicForRoom(subRoomId, roomType);
        BroadcastEvent(topic, eventName, data);
    }

    /// <summary>
    /// Builds the Leave request inline because BroadcastEvent only produces Event-type messages.
    /// </summary>
    public static void leave(String subRoomId, SelectedRoomType roomType)
    {
        Debug.Log("Leaving Sub Room  " + subRoomId);
        String topic = topicForRoom(subRoomId, roomType);
        ChannelLeaveRequest channelLeaveRequest = new ChannelLeaveRequest(topic, null);
        ClientChannelEvent clientChannelEvent = new ClientChannelEvent(ClientChannelEventType.Leave, channelLeaveRequest);
        PubSub.Broadcast(PubSubSubscriptionsType.CLIENT_CHANNEL_EVENT, clientChannelEvent);
    }

    /// <summary>
    /// Shared send path: wraps the topic, the name and an already wrapped payload in an Event
    /// request and broadcasts it at once, which is why the calling methods return nothing.
    /// </summary>
    private static void BroadcastEvent(String tableTopic, String eventName, JObject data)
    {
        ChannelEventRequest channelEventRequest = new ChannelEventRequest(tableTopic, eventName, data);
        ClientChannelEvent clientChannelEvent = new ClientChannelEvent(ClientChannelEventType.Event, channelEventRequest);
        PubSub.Broadcast(PubSubSubscriptionsType.CLIENT_CHANNEL_EVENT, clientChannelEvent);
    }

    public static void inviteFriend(String subRoomId, int chairIndex, SelectedRoomType roomType)
    {
        Debug.Log("Doing Invite Friend in  Sub Room  " + subRoomId);
        String topic = topicForRoom(subRoomId, roomType);
        Debug.Log(string.Format("Inviting Frnd to {0} on chair {1}", topic, chairIndex));
    }


    /// <summary>
    /// Any roomType other than TOURNAMENT gets the sub_room topic. For subRoomId "42", TOURNAMENT
    /// yields "v1_3_11:tournament_sub_room:channel:42" and any other type yields
    /// "v1_3_11:sub_room:channel:42". A null id leaves just the prefix.
    /// </summary>
    private static String topicForRoom(String subRoomId, SelectedRoomType roomType)
    {
        if (roomType == SelectedRoomType.TOURNAMENT)
        {
            return "v1_3_11:tournament_sub_room:channel:" + subRoomId;
        }

        return "v1_3_11:sub_room:channel:" + subRoomId;
    }
}
