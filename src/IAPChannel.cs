/*
 * Builds the messages for the in-app purchase channel: join, leave, a request for the product
 * list, a purchase report carrying the store receipt, and a watched-video report. Each returns a
 * ClientChannelEvent for the caller to send, with its payload wrapped by ChannelRequest.Create.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

public class IAPChannel
{
	public static ClientChannelEvent open ()
	{
		// The platform is fixed to google here and in getIAPs, so the join and the product request
		// name the same store.
		string platform = "google";
		JObject data = new JObject {
			{ "platform", platform }
		};
		ChannelJoinRequest channelJoinRequest = new ChannelJoinRequest ("v2_0:iap:channel", ChannelRequest.Create (data));
		ClientChannelEvent clientChannelEvent = new ClientChannelEvent (ClientChannelEventType.Join, channelJoinRequest);
		return clientChannelEvent;
	}
    
	public static ClientChannelEvent getIAPs (string iapTimeStamp)
	{
		string platform = "google";
        JObject iapDetails = new JObject{ 
            { "iap_time_stamp", iapTimeStamp},
            { "platform", platform }
        };

		// The product-list payload nests the time stamp and platform under iap_details, and its
		// event name has its own v3_0 prefix, apart from the channel's v2_0 topic.
		JObject data = new JObject {
			{ "iap_details", iapDetails }
		};
		ChannelEventRequest channelEventRequest = new ChannelEventRequest ("v2_0:iap:channel", "v3_0:get:iaps", ChannelRequest.Create(data));
		ClientChannelEvent clientChannelEvent = new ClientChannelEvent (ClientChannelEventType.Event, channelEventRequest);
		return clientChannelEvent;
	}

	public static ClientChannelEvent purchasedIAP (string productId, string receipt)
	{
		Debug.Log ("Sending Purchased Chips Request");
		// The receipt string is sent as given, next to the product ID under iap_id.
		JObject data = new JObject {
			{ "receipt", receipt },
			{ "iap_id", productId }
		};
		ChannelEventRequest channelEventRequest = new ChannelEventRequest ("v2_0:iap:channel", "purchase:iap", ChannelRequest.Create(data));
		ClientChannelEvent clientChannelEvent = new ClientChannelEvent (ClientChannelEventType.Event, channelEventRequest);
		return clientChannelEvent;
	}

	public static ClientChannelEvent watchedVideo (string videoId)
	{
		Debug.Log ("Sending Watched Video Request");
		JObject data = new JObject {
			{ "video_id", videoId }
		};
		ChannelEventRequest channelEventRequest = new ChannelEventRequest ("v2_0:iap:channel", "video_watch:success", ChannelRequest.Create(data));
		ClientChannelEvent clientChannelEvent = new ClientChannelEvent (ClientChannelEventType.Event, channelEventRequest);
		return clientChannelEvent;
	}
    
	public static ClientChannelEvent leave ()
	{
		ChannelLeaveRequest channelLeaveRequest = new ChannelLeaveRequest ("v2_0:iap:channel", null);
		ClientChannelEvent clientChannelEvent = new ClientChannelEvent (ClientChannelEventType.Leave, channelLeaveRequest);
		return clientChannelEvent;
	}
}
