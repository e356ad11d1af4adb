/*
 * Defines the envelope handed to DeltaDNAEventProcessor.processEvent, plus two tables of
 * event-name strings. The envelope pairs a type with an untyped payload; processEvent switches on
 * the type and casts the payload, so whoever raises an event must set both consistently. The first
 * table holds camelCase values, six of which processEvent passes straight to new GameEvent
 * objects; the second holds snake_case values. Each constant is a compile-time string, so the
 * value, not the constant's name, is what any event built from it carries.
 */
using UnityEngine;

public class MarketingAutomationEvent
{
	/// <summary>
	/// Chooses the case in processEvent; a type without a case, or with an empty one, is accepted
	/// and dropped, so setting a type here does not by itself mean anything is recorded.
	/// </summary>
	public MarketingAutomationEventType eventType;
	/// <summary>
	/// Its runtime type must match eventType: for example USER_LEVEL_UP expects a
	/// UserLevelUpMAModel and IAP_ITEM_CLICKED a string product ID. In the model cases a mismatched
	/// object throws InvalidCastException out of processEvent and a null throws
	/// NullReferenceException; in IAP_ITEM_CLICKED and SHARE_AND_INVITE_CLICKED a mismatch is
	/// caught and the event is recorded without its parameter. Payload-free types such as
	/// FB_LOGGED_IN ignore this field.
	/// </summary>
	public object eventData;
}

/// <summary>
/// camelCase event names. fbLoggedIn, fbLoggedOut, rateUsClicked, shareAndInviteClicked,
/// freeChipsClaimed and tryPokerClicked are the names processEvent creates GameEvents with; the
/// iapItemClicked value matches a literal there, so editing either one alone splits the recorded
/// name.
/// </summary>
public class MarketingAutomationEventName
{
	//user chips click event key
	public const string userChipsGoldsUpdated = "userChipsGoldsUpdated";
	//user leaderboard rank click event key
	public const string userLeadboardRankUpdated = "userLeadboardRankUpdated";

	/// <summary>
	/// Values need not match their constant names: the leaderboard key above holds
	/// userLeadboardRankUpdated and userLevelUp below holds levelUp, so anything that looks up
	/// recorded events by text must use the value strings.
	/// </summary>
	public const string userProfileUpdated = "userProfileUpdated";
	//user stats click event key
	public const string userStatsUpdated = "userStatsUpdated";
	//user levelup click event key

	public const string userLevelUp = "levelUp";
	//Gameplay transation start event

	public const string transaction = "transaction";
	//Gameplay transation failure event

	public const string transactionFailure = "transactionFailure";
	//Gameplay achievement
	public const string achievement = "achievement";
	//Gameplay claimed welcome bonus
	public const string claimedWelcomeBonus = "claimedWelcomeBonus";

	//Gameplay claimed daily bonus 
	public const string claimedDailyBonus = "claimedDailyBonus";
	//Gameplay invited friend
	public const string invitedToTable = "invitedToTable";

	//Gameplay invited to game through facebook
	public const string invitedToGameThroughFacebook = "invitedToGameThroughFacebook";
	//Gameplay gave feedback
	public const string gaveFeedback = "gaveFeedback";
	//Gameplay successfully watched rewarded video
	public const string successfullyWatchedRewardedVideo = "successfullyWatchedRewardedVideo";
	/// <summary>
	/// ranSlotMachine and runningSlotMachine below are different strings, so a query for one does
	/// not find events recorded under the other.
	/// </summary>
	public const string ranSlotMachine = "ranSlotMachine";
	public const string ranFortuneWheel = "ranFortuneWheel";
	//Gameplay claim users facebook login success
	public const string fbLoggedIn = "fbLoggedIn";
	//Gameplay claim for notificaiton services({pushtoken})
	public const string notificationServices = "notificationServices";

	public const string runningSlotMachine = "runningSlotMachine"; 
	/// <summary>
	/// processEvent has a SLOT_MACHINE_RUN_NOT_ENOUGH_CHIPS case but records nothing in it, and
	/// likewise for FORTUNE_WHEEL_RUN_NOT_ENOUGH_GOLDS.
	/// </summary>
	public const string slotMachineRunNotEnoughChips = "slotMachineRunNotEnoughChips";

	public const string runningFortuneWheel = "runningFortuneWheel";

	public const string fortuneWheelRunNotEnoughGolds = "fortuneWheelRunNotEnoughGolds";

	//Gameplay achievement view open
	public const string achievementViewOpened = "achievementViewOpened";
	public const string statsViewOpened = "statsViewOpened";
	//user singular event iap item clicked
	public const string iapItemClicked = "iapItemClicked";

	//user singular event video watch clicked
	public const string videoWatchClicked = "videoWatchClicked";
	//user singular event video watch failure
	public const string videoWatchFailure = "videoWatchFailure";

	//User profile view open
	public const string userProfileAliasNameEditOpened = "userProfileAliasNameEditOpened";
	public const string userProfileAvatarEditOpened = "userProfileAvatarEditOpened";
	/// <summary>
	/// The value drops Edit: it is userProfileAvatarSelected, not userProfileAvatarEditSelected.
	/// </summary>
	public const string userProfileAvatarEditSelected = "userProfileAvatarSelected";

	/// <summary>
	/// processEvent records nothing for the profile and lobby Facebook login, logout and app-invite
	/// click types.
	/// </summary>
	public const string userProfileFacebookLoginClicked = "userProfileFacebookLoginClicked";
	public const string userProfileFacebookLogoutClicked = "userProfileFacebookLogoutClicked";

	//Gameplay facebook login from lobby screen
	public const string lobbyFacebookLoginClicked = "lobbyFacebookLoginClicked";

	public const string lobbyFacebookAppInviteClicked = "lobbyFacebookAppInviteClicked";

	/// <summary>
	/// Of the Facebook outcome types, processEvent records FB_LOGGED_OUT under fbLoggedOut, with no
	/// parameters, and records nothing for FB_LOGIN_CANCELLED or FACEBOOK_APP_INVITE_CANCELLED.
	/// </summary>
	public const string fbLoginCancelled = "fbLoginCancelled";
	public const string fbLoggedOut = "fbLoggedOut";

	public const string facebookAppInviteCancelled = "facebookAppInviteCancelled";

	//Multiplayer SFS Extention
	//Gameply entered room successfully
	public const string roomSelected = "roomSelected";

	/// <summary>
	/// processEvent records nothing for ROOM_SELECTED, JOINED_ON_INVITATION, SELECTED_CASH_GAME or
	/// SELECTED_TOURNAMENT.
	/// </summary>
	public const string joinedOnInvitation = "joinedOnInvitation";

	public const string selectedCashGame = "selectedCashGame";
	public const string selectedTournament = "selectedTournament";

	public const string facebookMergeUserDone = "facebookMergeUserDone";
	public const string facebookMergeUserCancelled = "facebookMergeUserCancelled";

	public const string notEnoughChipsViewOpened = "notEnoughChipsViewOpened";
	/// <summary>
	/// The getting constants hold clicked values, clickedNotEnoughChipsItem and
	/// clickedNotEnoughGoldsItem, and processEvent records nothing for the matching GET_ENOUGH
	/// item-click types.
	/// </summary>
	public const string gettingEnoughChipsItemClicked = "clickedNotEnoughChipsItem";
	public const string notEnoughGoldsViewOpened = "notEnoughGoldsViewOpened";
	public const string gettingEnoughGoldsItemClicked = "clickedNotEnoughGoldsItem";

	/// <summary>
	/// Recorded by processEvent for RATE_US_CLICKED, built without parameters and without starting
	/// an upload.
	/// </summary>
	public const string rateUsClicked = "rateUsClicked";

	public const string gaveLobbyFeedback = "gaveLobbyFeedback";

	public const string messageCenterOpened = "messageCenterOpened";
	public const string messageCenterAchievementItemClicked = "messageCenterAchievementItemClicked";
	public const string messageCenterLevelUpItemClicked = "messageCenterLevelUpItemClicked";

	public const string sceneChanged = "sceneChanged";

	public const string contactUsClicked = "contactUsClicked";
	public const string feedbackOpened = "feedbackOpened";
	public const string howToPlayOpened = "howToPlayOpened";
	public const string handRankOpened = "handRankOpened";
	public const string myMusicOpened = "myMusicOpened";
	public const string gameSoundEnabled = "gameSoundEnabled";
	public const string gameSoundDisabled = "gameSoundDisabled";
	public const string gameMusicEnabled = "gameMusicEnabled";
	public const string gameMusicDisabled = "gameMusicDisabled";
	public const string gameVibrationEnabled = "gameVibrationEnabled";
	public const string gameVibrationDisabled = "gameVibrationDisabled";

	/// <summary>
	/// The constant names say In...View but the values say After: clickedRebuyAfterOutOfMoney and
	/// clickedLobbyAfterOutOfMoney. processEvent records nothing for either out-of-money type.
	/// </summary>
	public const string clickedRebuyInOutOfMoneyView = "clickedRebuyAfterOutOfMoney";
	public const string clickedLobbyInOutOfMoneyView = "clickedLobbyAfterOutOfMoney";

	public const string gamePlayProfileViewOpened = "gamePlayProfileViewOpened";
	public const string gamePlayTournamentEndViewOpened = "gamePlayTournamentEndViewOpened";
	/// <summary>
	/// Same naming split: the values read clickedPlayAgainAfterTournamentEnd and
	/// clickedLobbyAfterTournamentEnd.
	/// </summary>
	public const string clickedPlayAgainInTournamentEnd = "clickedPlayAgainAfterTournamentEnd";
	public const string clickedLobbyInTournamentEnd = "clickedLobbyAfterTournamentEnd";

	public const string userLostGameViewOpened = "userLostGameViewOpened";
	public const string clickedPlayAgainAfterUserLostGame = "clickedPlayAgainAfterUserLostGame";
	public const string clickedLobbyAfterUserLostGame = "clickedLobbyAfterUserLostGame";
	public const string clickedStayHereAfterUserLostGame = "clickedStayHereAfterUserLostGame";

	public const string userGameWonViewOpened = "userGameWonViewOpened";
	public const string clickedPlayAgainAfterUserWonGame = "clickedPlayAgainAfterUserWonGame";
	public const string clickedLobbyAfterUserWonGame = "clickedLobbyAfterUserWonGame";
	/// <summary>
	/// The value inserts FB: clickedFBShareAfterUserWonGame. processEvent records nothing for
	/// CLICKED_SHARE_IN_USER_WON_GAME_VIEW.
	/// </summary>
	public const string clickedShareAfterUserWonGame = "clickedFBShareAfterUserWonGame";

	public const string gamePlaySettingOpened = "gamePlaySettingOpened";
	public const string gamePlayMusicPlayerOpened = "gamePlayMusicPlayerOpened";

	public const string leaderboardCountryListSelected = "leaderboardCountryListSelected";
	public const string leaderboardGlobalListSelected = "leaderboardGlobalListSelected";

	public const string joinedGameNormally = "joinedGameNormally";
	/// <summary>
	/// processEvent's DISCOUNT_IAP_ITEM_CLICKED case records nothing, so this name is not produced
	/// by that path.
	/// </summary>
	public const string discountIAPItemClicked = "discountIAPItemClicked";

	public const string musicPlayerPlayClicked = "musicPlayerPlayClicked";
	public const string musicPlayerPauseClicked = "musicPlayerPauseClicked";

	public const string giftViewOpened = "giftViewOpened";
	public const string giftSendToOne = "giftSendToOne";

	public const string shareAndInviteViewOpened = "shareAndInviteViewOpened";
	/// <summary>
	/// Recorded by processEvent for SHARE_AND_INVITE_CLICKED with a parentView parameter taken from
	/// a string eventData.
	/// </summary>
	public const string shareAndInviteClicked = "shareAndInviteClicked";
	public const string shareAndInviteDisabled = "shareAndInviteDisabled";

	/// <summary>
	/// NEW_FB_LOGGED_IN records nothing in processEvent, while FREE_CHIPS_CLAIMED and
	/// TRY_POKER_CLICKED record the next two names with no parameters.
	/// </summary>
	public const string newFBLoggedIn = "newFBLoggedIn";
	public const string freeChipsClaimed = "freeChipsClaimed";
	public const string tryPokerClicked = "tryPokerClicked";
}

/// <summary>
/// snake_case event names. Several actions appear in both tables under different strings, such as
/// RateUsClicked here and rateUsClicked above, so events recorded under one table's value do not
/// match the other's. processEvent builds no GameEvent from this table.
/// </summary>
public class MarketingAutomationEventNameBackup {
	public const string LuckyBonusClicked = "lucky_bonus_clicked";
	public const string SlotMachineSelected = "slot_machine_selected";
	public const string FortuneWheelSelected = "fortune_wheel_selected";
	public const string WinningSlotAmount = "winning_slot_amount";
	public const string RunningSlotMachine = "running_slot_machine";
	public const string WinningFortuneWheelAmount = "winning_fortune_wheel_amount";
	public const string RunningFortuneWheel = "running_fortune_wheel";
	public const string SlotMachineRunNotEnoughGolds = "slot_machine_run_not_enough_golds";
	public const string FortuneWheelRunNotEnoughGolds = "fortune_wheel_run_not_enough_golds";
	public const string SlotMachineRunNotEnoughGoldsPurchaseClicked = "slot_machine_run_not_enough_golds_purchase_clicked";
	public const string FortuneWheelRunNotEnoughGoldsPurchaseClicked = "fortune_wheel_run_not_enough_golds_purchase_clicked";
	public const string SlotMachineRunNotEnoughGoldsPurchaseCancelled = "slot_machine_run_not_enough_golds_purchase_cancelled";
	public const string FortuneWheelRunNotEnoughGoldsPurchaseCancelled = "fortune_wheel_run_not_enough_golds_purchase_cancelled";
	public const string SlotMachineCloseClicked = "slot_machine_close_clicked";
	public const string FortuneWheelCloseClicked = "fortune_wheel_close_clicked";

	public const string AchievementViewOpened ="achievement_view_opened";
	public const string AchievementUnlocked ="achievement_unlocked";
	public const string AchievementItemClicked = "achievement_item_clicked";
	public const string AchievementViewClosed = "achievement_view_closed";

	//IAP view opened
	public const string IAPViewOpened = "iap_view_opened";
	//IAP Item click
	public const string IAPItemClicked = "iap_item_clicked";
	//Successful Purchase
	public const string iapPurchaseSucess = "purchased";
	//Successful Purchase Unverified
	public const string iapPurchaseSucessUnVerified = "purchased_unverified";
	//Successful Purchase Verified
	public const string iapPurchaseSucessVerified = "purchased_verified";
	//Failure Purchase
	public const string iapPurchaseFail = "purchase_failed";
	//Failure Purchase Verified
	public const string iapVerifiedPurchaseFail = "verified_purchase_fail";

	/// <summary>
	/// The purchase outcome values above carry no iap_ prefix (purchased, purchase_failed), unlike
	/// the IAP view and item names, so a filter on iap_ misses them.
	/// </summary>
	public const string VideoWatchClicked ="video_watch_clicked";
	public const string VideoWatchFailure = "video_watch_failure";
	public const string successfulVideoWatch = "successful_video_watch";
	public const string IAPViewClosed = "iap_view_closed";

	//Gameplay open settings screen
	public const string SettingsViewOpened = "settings_view_opened";

	//Gameply clicked feedback
	public const string Feedback = "feedback";
	public const string SettingsHandRankViewOpened = "settings_hand_rank_view_opened";
	public const string SettingsHandRankViewClosed = "settings_hand_rank_view_closed";

	public const string SettingsHelpClicked = "settings_help_clicked";
	public const string SettingsSoundValueChanged = "settings_sound_value_changed";
	public const string SettingsMusicValueChanged = "settings_music_value_changed";
	public const string SettingsVibrationValueChanged = "settings_vibration_value_changed";
	/// <summary>
	/// Opting in and opting out are two separate names rather than one name with a flag.
	/// </summary>
	public const string OptedOutPushNotifications = "opted_out_push_notifications";
	public const string OptedInPushNotifications = "opted_in_push_notifications";
	public const string SettingsViewClosed = "settings_view_closed";

	//User profile view open
	public const string UserProfileViewOpened = "user_profile_view_opened";
	public const string UserProfileAliasNameEditOpened = "user_profile_alias_name_edit_opened";
	public const string UserProfileAvatarEditOpened = "user_profile_avatar_edit_opened";
	public const string UserProfileAvatarSelected = "user_profile_avatar_selected";
	public const string UserProfileAvatarEditClosed = "user_profile_avatar_edit_closed";

	public const string UserProfileFacebookLoginClicked = "user_profile_facebook_login_clicked";
	public const string UserProfileFacebookLogoutClicked = "user_profile_facebook_logout_clicked";
	public const string UserProfileViewClosed = "user_profile_view_closed";

	//Gameplay facebook login from lobby screen
	public const string LobbyFacebookLoginClicked = "lobby_facebook_login_clicked";
	public const string LobbyFacebookAppInviteClicked = "lobby_facebook_app_invite_clicked";

	//Gameplay claimed daily bonus
	public const string ClaimedDailyBonus = "claimed_daily_bonus";

	/// <summary>
	/// The value adds a suffix the constant name lacks: fb_app_invite_success.
	/// </summary>
	public const string FacebookAppInvite = "fb_app_invite_success";
	public const string FacebookAppInviteCancelled = "fb_app_invite_cancelled";
	/// <summary>
	/// processEvent's FB_LOGGED_IN case uses fbLoggedIn from the first table, so Facebook logins
	/// are recorded as fbLoggedIn, not fb_logged_in.
	/// </summary>
	public const string LoggedInFromFacebook = "fb_logged_in";
	public const string LoggedOutFromFacebook = "fb_logged_out";
	public const string LoginCancelledFromFacebook = "fb_login_cancelled";
	public const string LobbyShareAppClicked = "lobby_share_app_clicked";

	public const string IntroSelectedGamePlay = "intro_selected_game_play";
	public const string IntroSelectedHome = "intro_selected_home";

	//Multiplayer SFS Extention
	//Gameply entered room successfully
	public const string RoomSelected = "selected_room";
	public const string SentChatMessage = "sent_chat_message";
	public const string SentGiftToAll = "sent_gift_to_all";
	public const string SentGift = "sent_gift";
	public const string TippedDealer = "tipped_dealer";
	public const string StartedGamePlay = "started_game_play";
	public const string SelectedIapInGamePlay = "selected_iap_in_gameplay";
	public const string WonGame = "won_game";
	public const string LostGame = "lost_game";
	public const string VipTagChanged = "vip_tag_changed";
	public const string ReferredFriend = "referred_friend";

	public const string InvitedFriend = "invited_friend";
	public const string JoinedOnInvitation = "joined_on_invitation";
	public const string JoinedOnReferral = "joined_on_referral";
	public const string DailyBonusClaimedAmount = "daily_bonus_claimed_amount";
	public const string WonSlotMachine = "won_slot_machine";
	public const string GameplayInBackground = "gameplay_in_background";
	public const string GameplayExit = "gameplay_exit";
	public const string GameplayExitToHome = "gameplay_exit_to_home";

	//Gameply clicked rate us
	public const string RateUsClicked = "rate_us_clicked";

	public const string FbClaimedSignUpBonus = "fb_claimed_sign_up_bonus";
	public const string CurrentChips = "current_chips";
	public const string CurrentGolds = "current_golds";
	public const string GamesWonCount = "games_won_count";
	public const string GamesPlayedCount = "games_played_count";
}
