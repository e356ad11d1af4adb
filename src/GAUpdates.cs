/*
 * Static helpers that report gameplay, screen, Facebook, bonus and lobby actions as
 * MarketingAutomationEvent objects on the MARKETING_AUTOMATION channel. These use the same event
 * class and channel as the DeltaDNA helpers, so one subscriber receives both sets. Each call
 * builds a new event, sets a MarketingAutomationEventType and publishes it at once through
 * PubSub.Broadcast. Most events carry no payload. The screen name and room selection attach their
 * argument directly, and feedback attaches a long. Slot wins, fortune-wheel wins and new Facebook
 * logins attach a JObject whose key names are fixed in this code.
 */
using Newtonsoft.Json;
using UnityEngine;
using Newtonsoft.Json.Linq;

/// <summary>
/// Has no fields and keeps no state; every member is a static method that builds one event and
/// broadcasts it.
/// </summary>
public class GAUpdates{

	/// <summary>
	/// The screen name string becomes eventData as it is; no check is made for null or empty names.
	/// </summary>
	public static void BroadcastScreen(string screenName){
		MarketingAutomationEvent marketingAutomationEvent = new MarketingAutomationEvent ();
		marketingAutomationEvent.eventType = MarketingAutomationEventType.SCREEN_CHANGED;
		marketingAutomationEvent.eventData = screenName;
		PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, marketingAutomationEvent);
	}
  
	/// <summary>
	/// The payload is a JObject with numeric entries winAmount and bettingChips. For example, a
	/// call with 5000 and 100 yields {"winAmount":5000,"bettingChips":100}.
	/// </summary>
	public static void BroadcastSlotMachineWon(long winAmount,long bettingChips){
		MarketingAutomationEvent marketingAutomationEvent = new MarketingAutomationEvent ();
		marketingAutomationEvent.eventType = MarketingAutomationEventType.WININING_SLOT_AMOUNT;
		JObject data = new JObject ();
		data ["winAmount"] = winAmount;
		data ["bettingChips"] = bettingChips;
		marketingAutomationEvent.eventData = data;
		PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, marketingAutomationEvent);
	}

	/// <summary>
	/// Builds the same shape as the slot payload, but the bet goes under the key bettingGolds
	/// (plural) even though the parameter is named bettingGold. A call with 300 and 20 gives
	/// {"winAmount":300,"bettingGolds":20}.
	/// </summary>
	public static void BroadcastFortuneMachineWon(long winAmount,long bettingGold){
		MarketingAutomationEvent marketingAutomationEvent = new MarketingAutomationEvent ();
		marketingAutomationEvent.eventType = MarketingAutomationEventType.WININING_FORTUNE_WHEEL_AMOUNT;
		JObject data = new JObject ();
		data ["winAmount"] = winAmount;
		data ["bettingGolds"] = bettingGold;
		marketingAutomationEvent.eventData = data;
		PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, marketingAutomationEvent);
	}

	/// <summary>
	/// Carries no payload: the event records only that a fortune-wheel run failed for lack of gold,
	/// not how much was missing.
	/// </summary>
	public static void BroadcastFortuneMachineNotEnoughGolds(){
		MarketingAutomationEvent marketingAutomationEvent = new MarketingAutomationEvent ();
		marketingAutomationEvent.eventType = MarketingAutomationEventType.FORTUNE_WHEEL_RUN_NOT_ENOUGH_GOLDS;
		PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, marketingAutomationEvent);
	}

	/// <summary>
	/// Counterpart for the slot machine: no payload, only the SLOT_MACHINE_RUN_NOT_ENOUGH_CHIPS
	/// type.
	/// </summary>
	public static void BroadcastSlotMachineNotEnoughChips(){
		MarketingAutomationEvent marketingAutomationEvent = new MarketingAutomationEvent ();
		marketingAutomationEvent.eventType = MarketingAutomationEventType.SLOT_MACHINE_RUN_NOT_ENOUGH_CHIPS;
		PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, marketingAutomationEvent);
	}

	/// <summary>
	/// Reports only a successful video view; failures or cancels are not sent from this method.
	/// </summary>
	public static void BroadcastVideoWatchSuccessfulEvent(){
		MarketingAutomationEvent marketingAutomationEvent = new MarketingAutomationEvent();
		marketingAutomationEvent.eventType = MarketingAutomationEventType.VIDEO_WATCH_SUCCESSFUL;
		PubSub.Broadcast(PubSubSubscriptionsType.MARKETING_AUTOMATION, marketingAutomationEvent);
	}

	/// <summary>
	/// The user-profile and lobby Facebook login clicks use separate event types, so subscribers
	/// can tell where the login began.
	/// </summary>
	public static void BroadcastUserProfileFbLoginClickedEvent(){
		MarketingAutomationEvent marketingAutomationEvent = new MarketingAutomationEvent ();
		marketingAutomationEvent.eventType = MarketingAutomationEventType.USER_PROFILE_FACEBOOK_LOGIN_CLICKED;
		PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, marketingAutomationEvent);
	}
	public static void BroadcastUserProfileFbLogoutClickedEvent(){
		MarketingAutomationEvent marketingAutomationEvent = new MarketingAutomationEvent ();
		marketingAutomationEvent.eventType = MarketingAutomationEventType.USER_PROFILE_FACEBOOK_LOGOUT_CLICKED;
		PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, marketingAutomationEvent);
	}

	public static void BroadcastLobbyFbLoginClickedEvent(){
		MarketingAutomationEvent marketingAutomationEvent = new MarketingAutomationEvent ();
		marketingAutomationEvent.eventType = MarketingAutomationEventType.LOBBY_FACEBOOK_LOGIN_CLICKED;
		PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, marketingAutomationEvent);
	}

	public static void BroadcastLobbyAppInviteClickedEvent(){
		MarketingAutomationEvent marketingAutomationEvent = new MarketingAutomationEvent ();
		marketingAutomationEvent.eventType = MarketingAutomationEventType.LOBBY_FACEBOOK_APP_INVITE_CLICKED;
		PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, marketingAutomationEvent);
	}

	/// <summary>
	/// Sent with no payload. BroadcastNewFbLoginSuccessEvent sends NEW_FB_LOGGED_IN with
	/// identifiers instead, and subscribers see the two as unrelated types.
	/// </summary>
	public static void BroadcastFbLoginSuccessEvent(){
		MarketingAutomationEvent marketingAutomationEvent = new MarketingAutomationEvent ();
		marketingAutomationEvent.eventType = MarketingAutomationEventType.FB_LOGGED_IN;
		PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, marketingAutomationEvent);
	}

	/// <summary>
	/// Puts the email and Facebook id into a JObject under emailId and facebookId. The strings are
	/// stored as given, without checks.
	/// </summary>
	public static void BroadcastNewFbLoginSuccessEvent(string emailId, string facebookId){
		MarketingAutomationEvent marketingAutomationEvent = new MarketingAutomationEvent ();
		marketingAutomationEvent.eventType = MarketingAutomationEventType.NEW_FB_LOGGED_IN;
		JObject data = new JObject ();
		data ["emailId"] = emailId;
		data ["facebookId"] = facebookId;
		marketingAutomationEvent.eventData = data;
		PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, marketingAutomationEvent);
	}

	/// <summary>
	/// The cancelled, logged-out, invite-success and invite-cancelled helpers below all follow the
	/// same shape: only the event type differs and no payload is attached.
	/// </summary>
	public static void BroadcastFbLoginCancelledEvent(){
		MarketingAutomationEvent marketingAutomationEvent = new MarketingAutomationEvent ();
		marketingAutomationEvent.eventType = MarketingAutomationEventType.FB_LOGIN_CANCELLED;
		PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, marketingAutomationEvent);
	}

	public static void BroadcastFbLoggedOutEvent(){
		MarketingAutomationEvent marketingAutomationEvent = new MarketingAutomationEvent ();
		marketingAutomationEvent.eventType = MarketingAutomationEventType.FB_LOGGED_OUT;
		PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, marketingAutomationEvent);
	}

	public static void BroadcastFbAppInviteSuccessEvent(){
		MarketingAutomationEvent marketingAutomationEvent = new MarketingAutomationEvent ();
		marketingAutomationEvent.eventType = MarketingAutomationEventType.FB_APP_INVITE;
		PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, marketingAutomationEvent);
	}

	public static void BroadcastFbAppInviteCancelledEvent(){
		MarketingAutomationEvent marketingAutomationEvent = new MarketingAutomationEvent ();
		marketingAutomationEvent.eventType = MarketingAutomationEventType.FACEBOOK_APP_INVITE_CANCELLED;
		PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, marketingAutomationEvent);
	}

	public static void BroadcastClaimedDailyBonusEvent(){
		MarketingAutomationEvent marketingAutomationEvent = new MarketingAutomationEvent ();
		marketingAutomationEvent.eventType = MarketingAutomationEventType.CLAIMED_DAILY_BONUS;
		PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, marketingAutomationEvent);
	}

	/// <summary>
	/// Attaches the feedback as a long under FEEDBACK_GIVEN, a separate type from the lobby
	/// feedback event.
	/// </summary>
	public static void BroadcastFeedbackGivenEvent(long feedback){
		MarketingAutomationEvent marketingAutomationEvent = new MarketingAutomationEvent ();
		marketingAutomationEvent.eventType = MarketingAutomationEventType.FEEDBACK_GIVEN;
		marketingAutomationEvent.eventData = feedback;
		PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, marketingAutomationEvent);
	}

	/// <summary>
	/// Inviting a friend and joining on an invitation are reported as separate types; neither one
	/// names the table or the friend.
	/// </summary>
	public static void BroadcastInvitedFriendToTableEvent(){
		MarketingAutomationEvent marketingAutomationEvent = new MarketingAutomationEvent ();
		marketingAutomationEvent.eventType = MarketingAutomationEventType.INVITED_FRIEND;
		PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, marketingAutomationEvent);
	}

	public static void BroadcastJoinedOnInvitationTableEvent(){
		MarketingAutomationEvent marketingAutomationEvent = new MarketingAutomationEvent ();
		marketingAutomationEvent.eventType = MarketingAutomationEventType.JOINED_ON_INVITATION;
		PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, marketingAutomationEvent);
	}

	public static void BroadcastSelectedCashGameEvent(){
		MarketingAutomationEvent marketingAutomationEvent = new MarketingAutomationEvent ();
		marketingAutomationEvent.eventType = MarketingAutomationEventType.SELECTED_CASH_GAME;
		PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, marketingAutomationEvent);
	}

	/// <summary>
	/// The SelectedRoomEvent object is passed through as eventData without changes, so subscribers
	/// read the room details from that object.
	/// </summary>
	public static void BroadcastSelectedRoomEvent(SelectedRoomEvent selectedRoomEvent){
		MarketingAutomationEvent marketingAutomationEvent = new MarketingAutomationEvent ();
		marketingAutomationEvent.eventType = MarketingAutomationEventType.ROOM_SELECTED;
        marketingAutomationEvent.eventData = selectedRoomEvent;
		PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, marketingAutomationEvent);
	}

	public static void BroadcastSelectedTournamentGameEvent(){
		MarketingAutomationEvent marketingAutomationEvent = new MarketingAutomationEvent ();
		marketingAutomationEvent.eventType = MarketingAutomationEventType.SELECTED_TOURNAMENT;
		PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, marketingAutomationEvent);
	}

	/// <summary>
	/// Free-chip claims carry no amount; only the fact of the claim is sent.
	/// </summary>
	public static void BroadcastFreeChipsClaimedEvent(){
		MarketingAutomationEvent marketingAutomationEvent = new MarketingAutomationEvent ();
		marketingAutomationEvent.eventType = MarketingAutomationEventType.FREE_CHIPS_CLAIMED;
		PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, marketingAutomationEvent);
	}

	public static void BroadcastTryPokerClickedEvent(){
		MarketingAutomationEvent marketingAutomationEvent = new MarketingAutomationEvent ();
		marketingAutomationEvent.eventType = MarketingAutomationEventType.TRY_POKER_CLICKED;
		PubSub.Broadcast (PubSubSubscriptionsType.MARKETING_AUTOMATION, marketingAutomationEvent);
	}
}
