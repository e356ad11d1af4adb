/// <summary>
/// Holds event-name strings as public constants. Because they are const, each value is copied into
/// the code that uses it at compile time, so a change here reaches other assemblies only when they
/// are rebuilt. Several identifiers read differently from their values, so search by value when
/// matching traffic.
/// </summary>
public class EventName
{
    public const string getIntroInfo = "get:intro_info";
    /// <summary>
    /// The v4: tag is part of the value, so any comparison must include it; the same holds for v3:
    /// on getGameplayProfile and v3_0: on getIAPs.
    /// </summary>
    public const string getLobbyInfo = "v4:get:lobby_info";
    public const string joinSubRoom = "join:sub_room";
    public const string getGameplayState = "get:gameplay_state";
    public const string getHoleCards = "get:hole_cards";
    public const string newGuestUser = "new:guest_user";
    public const string updateProfile = "update:profile";
    public const string getGames = "get:games";
    public const string getAvatars = "get:avatars";
    public const string getGifts = "get:gifts";
    public const string getBestRoom = "get:best_room";
    public const string getTournamentBestRoom = "get:tournament_best_room";
    /// <summary>
    /// The value keeps a capital A in Achievements; ordinary string comparison in C# is
    /// case-sensitive, so it must be used exactly as written.
    /// </summary>
    public const string getAcheivements = "get:Achievements";
    public const string sendChat = "send:chat";
    public const string sendEmoji = "send:emoji";
    public const string getGameplayProfile = "v3:get:gameplay_profile";
    public const string setRandomAliasName = "set:random_alias_name";
    public const string tipDealer = "tip:dealer";
    public const string sendGift = "action:send_gift";
    public const string selectChair = "select:chair";
    public const string actionBet = "action:bet";
    public const string actionCall = "action:call";
    public const string actionCheck = "action:check";
    public const string actionRaise = "action:raise";
    public const string actionFold = "action:fold";
    public const string actionAllIn = "action:all_in";
    public const string actionLeave = "action:leave";
    public const string randomTable = "table:random_table";
    public const string facebookLogin = "facebook:login";
    public const string facebookVerify = "facebook:verify";
    public const string appInvite = "app:invite";
    public const string dailyBonusClaim = "daily_bonus:claim";
    public const string achievementClaim = "achievement:claim";
    public const string userLevelUpClaim = "user_level_up:claim";
    public const string welcomeBonusClaim = "welcome_bonus:claim";
    public const string videoWatchSuccess = "video_watch:success";
    public const string getIAPs = "v3_0:get:iaps"; 
    public const string purchaseIAP = "purchase:iap";
    public const string claimLevelUpGolds = "user_level_golds:claim";
    /// <summary>
    /// Here the v1_3 tag sits inside the first segment rather than leading the string, as it also
    /// does in the fortune wheel value below.
    /// </summary>
    public const string claimSlotMachineChips = "slot_machine_v1_3:claim";
    public const string claimFortuneWheelChips = "fortune_wheel_v1_3:claim";
    public const string userFeedback = "user:feedback";
    public const string updateDeviceInfo = "update:device_info";
    public const string getLeaderboardInfo = "get:leaderboard_info";
    public const string mergeFacebookUser = "merge:facebook_user";
    /// <summary>
    /// The identifier speaks of credits points but the value is user:redeem_points.
    /// </summary>
    public const string userCreditsPoints = "user:redeem_points";
    public const string userSharedLink = "user:shared_link";
    public const string getCashGameQuickPlayInfo = "get:quick_cash_game_play_info";
    public const string getTournamentQuickPlayInfo = "get:quick_tournament_game_play_info";
    /// <summary>
    /// Both offer-code values differ from their identifiers: offer_code:is_eligible here and
    /// redeem:offer_code on the next line.
    /// </summary>
    public const string verifyFreeChipsBonus = "offer_code:is_eligible";
    public const string verifyRedeemFreeChipsBonus = "redeem:offer_code";
    public const string getAchievementsDetails = "get:achievements_details";
    public const string getFriendsSearchList = "get:friends_search_list";
    public const string getFriendsList = "get:friends_list";
    /// <summary>
    /// The friend request identifiers hold the values add:friends_request, update:request_status,
    /// get:sent_request_list and get:receive_request_list.
    /// </summary>
    public const string addFriendsList = "add:friends_request";
    public const string updateFriendRequestList = "update:request_status";
    public const string getFrdRequestSentList = "get:sent_request_list";
    public const string getFrdRequestReceivedList = "get:receive_request_list";
    public const string getPrivateCashGameRooms = "get:private_cash_game_rooms";
    public const string createPrivateCashGameRoom = "create:private_cash_game_room";
}
