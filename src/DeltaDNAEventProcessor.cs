/*
 * Turns a MarketingAutomationEvent into DeltaDNA analytics calls by switching on its type. Cases
 * that carry a model cast eventData to that model and record the GameEvent it already holds. A few
 * cases build a GameEvent from a MarketingAutomationEventName constant, two of them adding one
 * string parameter taken from eventData, and the rest record nothing. Only the chips-and-golds
 * update and the welcome-bonus claim also start an upload, and only when none is running; every
 * other recorded event is just recorded here.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;
using DeltaDNA;

public class DeltaDNAEventProcessor
{
	public static void processEvent (MarketingAutomationEvent marketingAutomationEvent)
	{
		// A null event is dropped without error; a null eventData is not checked here and fails in
		// the model cases below.
		if (null == marketingAutomationEvent) {
			return;
		}

		// Types with no case, and the many cases that only break, leave DeltaDNA untouched, so a
		// new type needs its own case here before anything is recorded for it.
		switch (marketingAutomationEvent.eventType) {
		case MarketingAutomationEventType.USER_CHIPS_GOLDS_UPDATED:
			// The explicit cast throws InvalidCastException when eventData is any other type, and
			// a null eventData passes the cast but throws NullReferenceException on gameEvent;
			// neither is caught, so the exception reaches the caller and nothing is recorded. The
			// same holds for every model case that follows.
			UserChipsGoldsMAModel chipsGoldsModel = 
				(UserChipsGoldsMAModel)marketingAutomationEvent.eventData;
			DDNA.Instance.RecordEvent (chipsGoldsModel.gameEvent);
			// Upload is started only when none is in progress, so balance updates in quick
			// succession do not start a second upload while the first runs.
			if (!DDNA.Instance.IsUploading) {
				DDNA.Instance.Upload (); 
			}
			break;
		case MarketingAutomationEventType.USER_LEADERBOARD_RANK_UPDATED:
			UserLeaderboardRankMAModel leaderboardRankModel = 
				(UserLeaderboardRankMAModel)marketingAutomationEvent.eventData;
			DDNA.Instance.RecordEvent (leaderboardRankModel.gameEvent); 

			break;
		case MarketingAutomationEventType.USER_STATS_UPDATED:
			UserStatsMAModel userStatsModel =
				(UserStatsMAModel)marketingAutomationEvent.eventData;
			DDNA.Instance.RecordEvent (userStatsModel.gameEvent);
			break;
		case MarketingAutomationEventType.USER_LEVEL_UP: 
			UserLevelUpMAModel userLevelUpModel = 
				(UserLevelUpMAModel)marketingAutomationEvent.eventData;
			DDNA.Instance.RecordEvent (userLevelUpModel.gameEvent);
			break;
		case MarketingAutomationEventType.NOTIFICATION_SERVICES:
			PushNotificationTokenModel notificationTokenModel = 
				(PushNotificationTokenModel)marketingAutomationEvent.eventData;
			DDNA.Instance.RecordEvent (notificationTokenModel.gameEvent);

			break;
		case MarketingAutomationEventType.IAP_PURCHASE_SUCCESS:
			IAPPurchaseSuccessMAModel iapPurchaseSuccessModel = 
				(IAPPurchaseSuccessMAModel)marketingAutomationEvent.eventData;
			DDNA.Instance.RecordEvent (iapPurchaseSuccessModel.gameEvent);
			break;
		case MarketingAutomationEventType.IAP_PURCHASE_FAILURE:
			IAPPurchaseFailureMAModel iapPurchaseFailureModel = 
				(IAPPurchaseFailureMAModel)marketingAutomationEvent.eventData;
			DDNA.Instance.RecordEvent (iapPurchaseFailureModel.gameEvent);
			break;
		case MarketingAutomationEventType.USER_ACHIEVEMENT_UNLOCKED: 
			UserAchievementUnlockedMAModel userAchievementUnlockedModel = 
				(UserAchievementUnlockedMAModel)marketingAutomationEvent.eventData;
			DDNA.Instance.RecordEvent (userAchievementUnlockedModel.gameEvent);
			break;
		case MarketingAutomationEventType.USER_CLAIMED_WELCOME_BONUS: 
			UserClaimedWelcomeBonusMAModel userClaimedWelcomeBonusModel = 
				(UserClaimedWelcomeBonusMAModel)marketingAutomationEvent.eventData;
			DDNA.Instance.RecordEvent (userClaimedWelcomeBonusModel.gameEvent);
			// Same upload guard as the chips-and-golds case; the welcome bonus is the only other
			// type that triggers an upload.
			if (!DDNA.Instance.IsUploading) {
				DDNA.Instance.Upload (); 
			}
			break;
		case MarketingAutomationEventType.USER_PROFILE_UPDATED:
			UserProfileMAModel userProfileModel = 
				(UserProfileMAModel)marketingAutomationEvent.eventData;
			DDNA.Instance.RecordEvent (userProfileModel.gameEvent);
			break;
		// These types are named only to be ignored: each breaks without recording, the same result
		// as default.
		case MarketingAutomationEventType.CLAIMED_DAILY_BONUS: 
			break;
		case MarketingAutomationEventType.INVITED_FRIEND:
			break;
		case MarketingAutomationEventType.FB_APP_INVITE:
			break;
		case MarketingAutomationEventType.FEEDBACK_GIVEN:
			break;
		case MarketingAutomationEventType.VIDEO_WATCH_SUCCESSFUL: 
			break;
		case MarketingAutomationEventType.WININING_SLOT_AMOUNT:
			break;
		case MarketingAutomationEventType.WININING_FORTUNE_WHEEL_AMOUNT:
			break;
		case MarketingAutomationEventType.FB_LOGGED_IN:
			// Built fresh with no parameters; eventData is ignored for this type, as it is for
			// FB_LOGGED_OUT, RATE_US_CLICKED, FREE_CHIPS_CLAIMED and TRY_POKER_CLICKED.
			GameEvent fbLoggedInEvent = new GameEvent (MarketingAutomationEventName.fbLoggedIn);
			DDNA.Instance.RecordEvent (fbLoggedInEvent);
			break;
		case MarketingAutomationEventType.SLOT_MACHINE_RUN_NOT_ENOUGH_CHIPS:
			break;
		case MarketingAutomationEventType.FORTUNE_WHEEL_RUN_NOT_ENOUGH_GOLDS:
			break;

		// User singular events
			
		case MarketingAutomationEventType.IAP_ITEM_CLICKED:
			// The literal has the same value as MarketingAutomationEventName.iapItemClicked, so
			// both must change together if the name changes.
			GameEvent iapItemClickedEvent = new GameEvent ("iapItemClicked");
			// The cast sits in a try so that a non-string eventData does not stop the event: the
			// InvalidCastException is swallowed and the click is recorded without productID. A
			// null eventData casts to a null string and goes on to AddParam, and anything AddParam
			// throws is caught here too.
			try {
				iapItemClickedEvent.AddParam ("productID", (string)marketingAutomationEvent.eventData);
			} catch {
			}
			DDNA.Instance.RecordEvent (iapItemClickedEvent);
			break;

		case MarketingAutomationEventType.USER_PROFILE_FACEBOOK_LOGIN_CLICKED:
			// do nothing for this
			break;

		case MarketingAutomationEventType.USER_PROFILE_FACEBOOK_LOGOUT_CLICKED:
			// do nothing for this
			break;

		case MarketingAutomationEventType.LOBBY_FACEBOOK_LOGIN_CLICKED:
			// do nothing for this
			break;

		case MarketingAutomationEventType.LOBBY_FACEBOOK_APP_INVITE_CLICKED:
			// do nothing for this
			break;

		case MarketingAutomationEventType.FB_LOGIN_CANCELLED:
			// do nothing for this
			break;

		case MarketingAutomationEventType.FB_LOGGED_OUT:
			GameEvent fbLoggedOutEvent = new GameEvent (MarketingAutomationEventName.fbLoggedOut);
			DDNA.Instance.RecordEvent (fbLoggedOutEvent);
			break;

		case MarketingAutomationEventType.FACEBOOK_APP_INVITE_CANCELLED:
			// do nothing for this
			break;

		case MarketingAutomationEventType.ROOM_SELECTED:
			// do nothing for this
			break;

		case MarketingAutomationEventType.JOINED_ON_INVITATION:
			// do nothing for this
			break;

		case MarketingAutomationEventType.SELECTED_CASH_GAME:
			// do nothing for this
			break;

		case MarketingAutomationEventType.SELECTED_TOURNAMENT:
			// do nothing for this
			break;

		case MarketingAutomationEventType.FACEBOOK_MERGE_USER_CANCELLED:
			// do nothing for this
			break;

		case MarketingAutomationEventType.GET_ENOUGH_CHIPS_ITEM_CLICKED:
			// do nothing for this
			break;

		case MarketingAutomationEventType.GET_ENOUGH_GOLDS_ITEM_CLICKED:
			// do nothing for this
			break;

		case MarketingAutomationEventType.RATE_US_CLICKED:
			GameEvent rateUsClickedEvent = new GameEvent (MarketingAutomationEventName.rateUsClicked);
			DDNA.Instance.RecordEvent (rateUsClickedEvent);
			break;

		case MarketingAutomationEventType.LOBBY_FEEDBACK_GIVEN:
			// do nothing for this
			break;

		case MarketingAutomationEventType.MESSAGE_CENTER_ACHIEVEMENT_ITEM_CLICKED:
			// do nothing for this
			break;

		case MarketingAutomationEventType.CONTACT_US_CLICKED:
			// do nothing for this
			break;

		case MarketingAutomationEventType.FEEDBACK_OPENED:
			// do nothing for this
			break;

		case MarketingAutomationEventType.HOW_TO_PLAY_OPENED:
			// do nothing for this
			break;

		case MarketingAutomationEventType.HAND_RANK_OPENED:
			// do nothing for this
			break;

		case MarketingAutomationEventType.OUT_OF_MONEY_REBUY_CLICKED:
			// do nothing for this
			break;

		case MarketingAutomationEventType.OUT_OF_MONEY_LOBBY_CLICKED:
			// do nothing for this
			break;

		case MarketingAutomationEventType.CLICKED_SHARE_IN_USER_WON_GAME_VIEW:
			// do nothing for this
			break;

		// Records nothing, unlike IAP_ITEM_CLICKED, even though a discountIAPItemClicked name
		// exists.
		case MarketingAutomationEventType.DISCOUNT_IAP_ITEM_CLICKED:
			break;

		case MarketingAutomationEventType.GIFT_SEND_TO_ONE:
			// do nothing for this
			break;

		case MarketingAutomationEventType.SHARE_AND_INVITE_CLICKED:
			GameEvent shareAndInviteEvent = new GameEvent (MarketingAutomationEventName.shareAndInviteClicked);
			// Same pattern as IAP_ITEM_CLICKED: eventData is expected to be a string naming the
			// parent view, and any exception from the cast or AddParam is dropped, so the event is
			// still recorded without parentView.
			try {
				shareAndInviteEvent.AddParam ("parentView",(string)marketingAutomationEvent.eventData);
			} catch (Exception) {
			}
			DDNA.Instance.RecordEvent (shareAndInviteEvent);
			break;

		case MarketingAutomationEventType.NEW_FB_LOGGED_IN:
			// do nothing for this
			break;

		case MarketingAutomationEventType.FREE_CHIPS_CLAIMED:
			GameEvent claimFreeChipsEvent = new GameEvent (MarketingAutomationEventName.freeChipsClaimed);
			DDNA.Instance.RecordEvent (claimFreeChipsEvent);
			break;

		case MarketingAutomationEventType.TRY_POKER_CLICKED:
			GameEvent tryPokerEvent = new GameEvent (MarketingAutomationEventName.tryPokerClicked);
			DDNA.Instance.RecordEvent (tryPokerEvent);
			break;
		// Unknown types are ignored rather than logged or thrown.
		default:
			break;
		}
	}
}
