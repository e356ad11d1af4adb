/*
 * Turns marketing automation events into Google Analytics hits: screen views, one or two event
 * hits, or a revenue transaction. A single persistent component, reached through the static
 * instance, switches on each event's type. MarketingAutomation.Update calls processEvent for each
 * queued event once DeltaDNA has initialised, right after DeltaDNAEventProcessor. The two builder
 * helpers turn category, action, label and an optional value into an EventHitBuilder, which the
 * GoogleAnalyticsV4 component found in Awake then sends. Each payload is cast by event type, and
 * three try-wrapped cases swallow bad data so that only their own hits are lost.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class GAEventProcessor : MonoBehaviour
{
	/// <summary>
	/// Set only on the first instance, in Awake. If no GameObject tagged GA exists in that scene,
	/// the GetComponent call in Awake throws instead.
	/// </summary>
	GoogleAnalyticsV4 gav4;
	public static GAEventProcessor instance;

	// Use this for initialization
	void Awake ()
	{

		// The first instance wins: it survives scene loads and becomes the shared instance, and
		// any later copy destroys its own GameObject, so only one component sends hits.
		if ( instance == null ) {

			DontDestroyOnLoad( gameObject );
			instance = this;
			gav4 = GameObject.FindGameObjectWithTag( "GA" ).GetComponent<GoogleAnalyticsV4>();

		} else if ( instance != this ) {
			Destroy( gameObject );
		}
	}

	public void processEvent( MarketingAutomationEvent marketingAutomationEvent )
	{
		if ( marketingAutomationEvent == null )
			return;
		switch ( marketingAutomationEvent.eventType ) {
			case MarketingAutomationEventType.SCREEN_CHANGED:
				// The payload must be the screen name as a string; any other type throws
				// InvalidCastException out of processEvent.
				gav4.LogScreen( ( string )marketingAutomationEvent.eventData );
				break;
			case MarketingAutomationEventType.SELECTED_CASH_GAME:
				gav4.LogEvent( cEHB( "Cash_Game", "Selected", "Selected Cash Game" ) );
				break;
			case MarketingAutomationEventType.SELECTED_TOURNAMENT:
				gav4.LogEvent( cEHB( "Tournament_Game", "Selected", "Selected Tournament Game" ) );
				break;
			case MarketingAutomationEventType.WININING_SLOT_AMOUNT:
				// The payload must be a JObject with numeric winAmount and bettingChips. A missing
				// key or a wrong type throws and is swallowed. Hits go out in order, so winAmount
				// 500 with no bettingChips still sends the Won hit and drops only the Bet hit.
				try {
					JObject eventData = ( JObject )marketingAutomationEvent.eventData;
					gav4.LogEvent( cEHBLong( "Slot_Machine", "Won", "Won Chips in Slot Machine", ( long )eventData[ "winAmount" ] ) );
					gav4.LogEvent( cEHBLong( "Slot_Machine", "Bet", "Bet Chips in Slot Machine", ( long )eventData[ "bettingChips" ] ) );
				} catch {
				}
				break;
			case MarketingAutomationEventType.WININING_FORTUNE_WHEEL_AMOUNT:
				try {
					// Same rule as the slot case, except that the Bet hit reads bettingGolds.
					JObject eventData = ( JObject )marketingAutomationEvent.eventData;
					gav4.LogEvent( cEHBLong( "Fortune_Wheel", "Won", "Won Chips in Fortune Wheel", ( long )eventData[ "winAmount" ] ) );
					gav4.LogEvent( cEHBLong( "Fortune_Wheel", "Bet", "Bet Golds in Fortune Wheel", ( long )eventData[ "bettingGolds" ] ) );
				} catch {
				}
				break;
			case MarketingAutomationEventType.SLOT_MACHINE_RUN_NOT_ENOUGH_CHIPS:
				gav4.LogEvent( cEHB( "Slot_Machine", "Not_Enough_Chips", "Not Enough Chips on Running Slot Machine" ) );
				break;
			case MarketingAutomationEventType.FORTUNE_WHEEL_RUN_NOT_ENOUGH_GOLDS:
				gav4.LogEvent( cEHB( "Fortune_Wheel", "Not_Enough_Golds", "Not Enough Golds on Running Fortune Wheel" ) );
				break;
			case MarketingAutomationEventType.USER_ACHIEVEMENT_UNLOCKED:
				// This cast is not wrapped in a try, so a payload that is not a
				// UserAchievementUnlockedMAModel throws to the caller. The achievement UID becomes
				// the label.
				UserAchievementUnlockedMAModel userAchievementUnlockedMAModel = ( UserAchievementUnlockedMAModel )marketingAutomationEvent.eventData;
				gav4.LogEvent( cEHB( "Achievement", "Unlocked", userAchievementUnlockedMAModel.achievementUID ) );
				break;
			case MarketingAutomationEventType.IAP_PURCHASE_FAILURE:
				try {
					IAPPurchaseFailureMAModel iapPurchaseFailureMAModel = ( IAPPurchaseFailureMAModel )marketingAutomationEvent.eventData;
					// The event's parameters sit under "eventParams"; a missing failure reason key throws
					// and is swallowed, so no hit is sent.
					Dictionary<string, object> eventParams = ( Dictionary<string, object> )iapPurchaseFailureMAModel.gameEvent.AsDictionary()[ "eventParams" ];
					string transactionFailureReason = ( string )eventParams[ MarketingAutomationEventParams.transactionFailureReason ];
					gav4.LogEvent( cEHB( "IAP", "Fail_Purchase", transactionFailureReason ) );
				} catch {

				}
				break;
			case MarketingAutomationEventType.IAP_PURCHASE_FAILURE_VERIFIED:
				gav4.LogEvent( cEHB( "IAP", "Verified_Fail_Purchase", "IAP was verified as a fail purchase by server." ) );
				break;
			case MarketingAutomationEventType.IAP_PURCHASE_SUCCESS:
				IAPPurchaseSuccessMAModel iapPurchaseSuccessMAModel = ( IAPPurchaseSuccessMAModel )marketingAutomationEvent.eventData;
				gav4.LogEvent( cEHB( "IAP", "Success_Purchase_Unverified", iapPurchaseSuccessMAModel.iapId ) );
				break;
			case MarketingAutomationEventType.IAP_PURCHASE_SUCCESS_VERIFIED:
				IAPPurchaseSucessEvent iapPurchaseSucessEvent = ( IAPPurchaseSucessEvent )marketingAutomationEvent.eventData;
				// A revenue transaction is sent only when the USD price is known. It carries zero
				// tax and shipping, and its ID comes from RandomStringGenerator rather than the
				// purchase uid. The verified event hit below is sent either way.
				if ( iapPurchaseSucessEvent.priceInUSD.HasValue ) {
					double priceInUSD = iapPurchaseSucessEvent.priceInUSD.Value;
					gav4.LogTransaction( new TransactionHitBuilder().SetTransactionID( RandomStringGenerator.RandomString( 10 ) ).SetAffiliation( "Chips Store" ).SetRevenue( priceInUSD ).SetTax( 0 ).SetShipping( 0 ) );

				}
				gav4.LogEvent( cEHB( "IAP", "Success_Purchase_Verified", iapPurchaseSucessEvent.uid ) );
				break;
			case MarketingAutomationEventType.IAP_ITEM_CLICKED:
				gav4.LogEvent( cEHB( "IAP", "Clicked_Item", ( string )marketingAutomationEvent.eventData ) );
				break;

			case MarketingAutomationEventType.VIDEO_WATCH_SUCCESSFUL:
				gav4.LogEvent( cEHB( "Video_Watch", "Successful", "Video Watch was successful" ) );
				break;

			case MarketingAutomationEventType.USER_PROFILE_FACEBOOK_LOGIN_CLICKED:
				gav4.LogEvent( cEHB( "User_Profile", "Clicked_Login_Facebook", "Facebook Login was clicked in User Profile" ) );
				break;
			case MarketingAutomationEventType.USER_PROFILE_FACEBOOK_LOGOUT_CLICKED:
				gav4.LogEvent( cEHB( "User_Profile", "Clicked_Logout_Facebook", "Facebook Logout was clicked in User Profile" ) );
				break;
			case MarketingAutomationEventType.LOBBY_FACEBOOK_LOGIN_CLICKED:
				gav4.LogEvent( cEHB( "Lobby", "Clicked_Login_Facebook", "Facebook Login was clicked in Lobby" ) );
				break;
			case MarketingAutomationEventType.LOBBY_FACEBOOK_APP_INVITE_CLICKED:
				gav4.LogEvent( cEHB( "Lobby", "Clicked_App_Invite_Facebook", "Facebook App Invite was clicked in Lobby" ) );
				break;
			case MarketingAutomationEventType.FB_LOGGED_IN:
				gav4.LogEvent( cEHB( "Facebook", "Success_Login", "Facebook Login was Success" ) );
				break;
			case MarketingAutomationEventType.FB_LOGIN_CANCELLED:
				gav4.LogEvent( cEHB( "Facebook", "Cancelled_Login", "Facebook Login was Cancelled" ) );
				break;
			case MarketingAutomationEventType.FB_LOGGED_OUT:
				gav4.LogEvent( cEHB( "Facebook", "Logged_Out", "Facebook Logged Out" ) );
				break;
			case MarketingAutomationEventType.FB_APP_INVITE:
				gav4.LogEvent( cEHB( "Facebook", "Success_App Invite", "Facebook App Invite Was Success" ) );
				break;
			case MarketingAutomationEventType.FACEBOOK_APP_INVITE_CANCELLED:
				gav4.LogEvent( cEHB( "Facebook", "Cancelled_App Invite", "Facebook App Invite Was Cancelled" ) );
				break;
			case MarketingAutomationEventType.CLAIMED_DAILY_BONUS:
				gav4.LogEvent( cEHB( "Bonus", "Claimed_Daily_Bonus", "Daily Bonus was claimed" ) );
				break;
			case MarketingAutomationEventType.FEEDBACK_GIVEN:
				// Unboxing needs a boxed long: an int payload such as 4 throws
				// InvalidCastException even though its value would fit.
				gav4.LogEvent( cEHBLong( "Settings", "Given_Feedback", "Feedback Given by the user", ( long )marketingAutomationEvent.eventData ) );
				break;
			case MarketingAutomationEventType.USER_LEVEL_UP:
				UserLevelUpMAModel userLevelupModel = ( UserLevelUpMAModel )marketingAutomationEvent.eventData;
				// The new level is sent as the numeric event value, under a fixed label.
				gav4.LogEvent( cEHBLong( "Level", "Changed", "Level was changed", userLevelupModel.currentLevel ) );
				break;
			case MarketingAutomationEventType.ROOM_SELECTED:
				SelectedRoomEvent selectedRoomModel = ( SelectedRoomEvent )marketingAutomationEvent.eventData;
				// The action is built from the room type: roomType VIP with roomId 12 gives action
				// Selected_VIP and label 12.
				gav4.LogEvent( cEHB( "Lobby", "Selected_" + selectedRoomModel.roomType, selectedRoomModel.roomId ) );
				break;
			case MarketingAutomationEventType.INVITED_FRIEND:
				gav4.LogEvent( cEHB( "Gameplay", "Invite_Friend", "Invited Friend to table" ) );
				break;
			case MarketingAutomationEventType.JOINED_ON_INVITATION:
				gav4.LogEvent( cEHB( "Gameplay", "Joined_On_Invitation", "Join the gameplay through invitation to table." ) );
				break;
			// Event types without a case of their own send no hit.
			default:
				break;
		}
	}

	/// <summary>
	/// Builds an event hit with category, action and label but no value. The builder is returned
	/// unsent, and LogEvent does the sending.
	/// </summary>
	EventHitBuilder cEHB( string eCategory, string eAction, string eLabel )
	{

		EventHitBuilder eventHitBuilder = new EventHitBuilder( )
		.SetEventCategory( eCategory )
		.SetEventAction( eAction )
		.SetEventLabel( eLabel );

		return eventHitBuilder;
	}

	/// <summary>
	/// Same as cEHB plus a numeric event value, used for amounts, feedback and levels.
	/// </summary>
	EventHitBuilder cEHBLong( string eCategory, string eAction, string eLabel, long value )
	{

		EventHitBuilder eventHitBuilder = new EventHitBuilder( )
		.SetEventCategory( eCategory )
		.SetEventAction( eAction )
		.SetEventLabel( eLabel )
		.SetEventValue( value );

		return eventHitBuilder;
	}

}
