/*
 * Each static method here turns one user action into a MarketingAutomationEvent and publishes it
 * on the MARKETING_AUTOMATION channel through PubSub.Broadcast. No state is kept between calls:
 * every call creates a fresh event, sets its eventType and, for some actions, attaches a payload
 * in eventData. The payload type depends on the event: an IAPModel for purchase clicks, a long for
 * feedback, a string for the share view, or a JObject built from several strings for gifts.
 * Methods without parameters never assign eventData. A subscriber on that channel has to switch on
 * eventType before it casts eventData, because the object's type differs from event to event.
 */
using DeltaDNA;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.Purchasing.Security;

/// <summary>
/// Holds only static broadcast helpers; it is never instantiated in the code shown and has no
/// fields.
/// </summary>
public class DeltaDNAMAEvents
{
	
   
	/// <summary>
	/// The IAPModel passed in is placed in eventData as it is, so subscribers get the caller's
	/// object rather than fields read out of it.
	/// </summary>
	public static void BroadcastGetEnoughChipsItemClickedEvent(IAPModel iapModel){
		MarketingAutomationEvent marketingAutomationEvent = new MarketingAutomationEvent ();
		marketingAutomationEvent.eventType = MarketingAutomationEventType.GET_ENOUGH_CHIPS_ITEM_CLICKED;
		marketingAutomationEvent.eventData = iapModel;
		PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, marketingAutomationEvent);
	}

	/// <summary>
	/// Same as the chips variant, but tagged GET_ENOUGH_GOLDS_ITEM_CLICKED so subscribers can tell
	/// the two currencies apart by type alone.
	/// </summary>
	public static void BroadcastGetEnoughGoldsItemClickedEvent(IAPModel iapModel){
		MarketingAutomationEvent marketingAutomationEvent = new MarketingAutomationEvent ();
		marketingAutomationEvent.eventType = MarketingAutomationEventType.GET_ENOUGH_GOLDS_ITEM_CLICKED;
		marketingAutomationEvent.eventData = iapModel;
		PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, marketingAutomationEvent);
	}

	/// <summary>
	/// No payload is attached; the event type alone carries the meaning.
	/// </summary>
	public static void BroadcastRateUsClickedEvent(){
        MarketingAutomationEvent marketingAutomationEvent = new MarketingAutomationEvent ();
		marketingAutomationEvent.eventType = MarketingAutomationEventType.RATE_US_CLICKED;
		PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, marketingAutomationEvent);
	}

	/// <summary>
	/// The feedback value goes into eventData as a long, so a subscriber must unbox it as long, not
	/// int. This uses LOBBY_FEEDBACK_GIVEN, a different type from the FEEDBACK_GIVEN event raised
	/// elsewhere.
	/// </summary>
	public static void BroadcastLobbyFeedbackClickedEvent(long feedbackValue){
		MarketingAutomationEvent marketingAutomationEvent = new MarketingAutomationEvent ();
		marketingAutomationEvent.eventType = MarketingAutomationEventType.LOBBY_FEEDBACK_GIVEN;
		marketingAutomationEvent.eventData = feedbackValue;
		PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, marketingAutomationEvent);
	}

	/// <summary>
	/// Event with no payload, published as soon as it is called.
	/// </summary>
	public static void BroadcastContactUsClikcedEvent(){
		MarketingAutomationEvent marketingAutomationEvent = new MarketingAutomationEvent ();
		marketingAutomationEvent.eventType = MarketingAutomationEventType.CONTACT_US_CLICKED;
		PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, marketingAutomationEvent);
	}

	public static void BroadcastFeedbackOpenedEvent(){
		MarketingAutomationEvent marketingAutomationEvent = new MarketingAutomationEvent ();
		marketingAutomationEvent.eventType = MarketingAutomationEventType.FEEDBACK_OPENED;
		PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, marketingAutomationEvent);
	}
	public static void BroadcastHowToPlayOpenedEvent(){
		MarketingAutomationEvent marketingAutomationEvent = new MarketingAutomationEvent ();
		marketingAutomationEvent.eventType = MarketingAutomationEventType.HOW_TO_PLAY_OPENED;
		PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, marketingAutomationEvent);
	}

	public static void BroadcastHandRankOpenedEvent(){
		MarketingAutomationEvent marketingAutomationEvent = new MarketingAutomationEvent ();
		marketingAutomationEvent.eventType = MarketingAutomationEventType.HAND_RANK_OPENED;
		PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, marketingAutomationEvent);
	}

	public static void BroadcastRebuyClickedEvent(){
		MarketingAutomationEvent marketingAutomationEvent = new MarketingAutomationEvent ();
		marketingAutomationEvent.eventType = MarketingAutomationEventType.OUT_OF_MONEY_REBUY_CLICKED;
		PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, marketingAutomationEvent);
	}

	/// <summary>
	/// Pairs with BroadcastRebuyClickedEvent: both describe the out-of-money screen, and only the
	/// event type records which button was chosen.
	/// </summary>
	public static void BroadcastLobbyClickedAfterOutOfMoneyEvent(){
		MarketingAutomationEvent marketingAutomationEvent = new MarketingAutomationEvent ();
		marketingAutomationEvent.eventType = MarketingAutomationEventType.OUT_OF_MONEY_LOBBY_CLICKED;
		PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, marketingAutomationEvent);
	}

	public static void BroadcastFBShareClickedAfterUserWonGameEvent(){
		MarketingAutomationEvent marketingAutomationEvent = new MarketingAutomationEvent ();
		marketingAutomationEvent.eventType = MarketingAutomationEventType.CLICKED_SHARE_IN_USER_WON_GAME_VIEW;
		PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, marketingAutomationEvent);
	}

	public static void BroadcastJoinedGameNormallyWithoutInviteEvent(){
		MarketingAutomationEvent marketingAutomationEvent = new MarketingAutomationEvent ();
		marketingAutomationEvent.eventType = MarketingAutomationEventType.JOINED_GAME_NORMALLY;
		PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, marketingAutomationEvent);
	}
	
	/// <summary>
	/// Carries the clicked discounted IAPModel, just as the get-enough-chips and get-enough-golds
	/// clicks do.
	/// </summary>
	public static void BroadcastDiscountIAPClickedEvent(IAPModel iapModel){
		MarketingAutomationEvent marketingAutomationEvent = new MarketingAutomationEvent ();
		marketingAutomationEvent.eventType = MarketingAutomationEventType.DISCOUNT_IAP_ITEM_CLICKED;
		marketingAutomationEvent.eventData = iapModel;
		PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, marketingAutomationEvent);
	}

	/// <summary>
	/// The payload is a JObject with the keys subRoomId, giftId, roomType, giftFrom and giftTo. The
	/// fromUserId and toUserId parameters are stored under giftFrom and giftTo, so readers must use
	/// those key names and not the parameter names.
	/// </summary>
	public static void BroadcastGiftSendToOneEvent(string subRoomId, string giftId, string roomType, string fromUserId, string toUserId){
		MarketingAutomationEvent marketingAutomationEvent = new MarketingAutomationEvent ();
		marketingAutomationEvent.eventType = MarketingAutomationEventType.GIFT_SEND_TO_ONE;
		JObject data = new JObject ();
		data["subRoomId"] = subRoomId;
		data ["giftId"] = giftId;
		data ["roomType"] = roomType;
		data ["giftFrom"] = fromUserId;
		data ["giftTo"] = toUserId;
		marketingAutomationEvent.eventData = data;
		PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, marketingAutomationEvent);
	}

	/// <summary>
	/// The parentView string is attached unchanged, so subscribers can tell which view the
	/// share-and-invite button was pressed in.
	/// </summary>
	public static void BroadcastShareAndInviteClickedEvent(string parentView){
		MarketingAutomationEvent marketingAutomationEvent = new MarketingAutomationEvent ();
		marketingAutomationEvent.eventType = MarketingAutomationEventType.SHARE_AND_INVITE_CLICKED;
		marketingAutomationEvent.eventData = parentView;
		PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, marketingAutomationEvent);
	}
}
