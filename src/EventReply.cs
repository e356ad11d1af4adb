/*
 * Names reply event strings and turns them into ServerChannelEventType values. The public
 * constants supply the keys, and the constructor fills eventReplyMap so that a received name can
 * be looked up to choose a handling type; for example, join_room:reply gives
 * UpdateSelectedTableModel. The map is built per instance, is public and can still be changed
 * after construction. Lookups use the default string comparer, which is ordinal and
 * case-sensitive, so a key matches only when every character agrees.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

/// <summary>
/// The key is each constant's value, not its identifier. Several identifiers read differently from
/// both their values and the enum member they map to, so trace a case through the map rather than
/// going by name.
/// </summary>
public class EventReply
{
    public const string successGetLobbyInfo = "success:get_lobby_info";
    /// <summary>
    /// games:reply is mapped to UpdateRooms, not to a member named after games.
    /// </summary>
    public const string games = "games:reply";
    /// <summary>
    /// The identifier names the table model but the string is join_room:reply; the map links it to
    /// UpdateSelectedTableModel.
    /// </summary>
    public const string updateSelectedTableModel = "join_room:reply";
    public const string avatarsReceived = "avatars:reply";
    public const string giftsReceived = "gifts:reply";
    public const string achievementsReceived = "achievements:reply";
    public const string userAchievementNewUnlocked = "user_achievement:new_unlocked";
    public const string userAchievementsUnlocked = "user_achievements:unlocked";
    public const string userCreated = "create_guest:reply";
    public const string login = "login:reply";
    /// <summary>
    /// The same identifier exists in EventName with the value update:profile; only this
    /// profile:reply value is a key of eventReplyMap, where it maps to UpdateUserProfile.
    /// </summary>
    public const string updateProfile = "profile:reply";
    public const string updateUserStats = "update:user_stats";
    /// <summary>
    /// The value is only update:state and maps to UpdateGameplayState, while update:user_stats on
    /// the line above maps to UpdateUserStats.
    /// </summary>
    public const string updateGameState = "update:state";
    public const string gameplayUserWon = "gameplay:user_won";
    public const string gameplayUserLost = "gameplay:user_lost";
    public const string iapsReceived = "iaps:reply";
    public const string updateChipsAndGold = "update:user_chips_golds";
    public const string videoWatchReplyReceived = "video_watch:reply";
    public const string facebookLoginReplyReceived = "facebook_login:reply";
    public const string facebookVerifyReplyReceived = "facebook_verify:reply";
    public const string purchaseIAPReply = "purchase:iap_reply";
    public const string bonusReply = "bonus:reply";
    public const string dailyBonusClaimReply = "daily_bonus_claim:reply";
    public const string achievementClaimReply = "achievement_claim:reply";
    public const string userLevelUpClaimReply = "user_level_up_claim:reply";
    public const string welcomeBonusClaimReply = "welcome_bonus_claim:reply";
    /// <summary>
    /// The sub-room and tournament sub-room info events map to separate types, RoomInfoSubRoom and
    /// RoomInfoTournamentSubRoom, so the handling for each is chosen independently.
    /// </summary>
    public const string roomInfoSubRoomReply = "room_info:sub_room";
    public const string roomInfoTournamentSubRoomReply = "room_info:tournament_sub_room";
    public const string joinSubRoomReply = "join_sub_room:reply";
    public const string subRoomRebuyChips = "sub_room_rebuy:chips"; 
    public const string gameplayTimedout = "gameplay:timedout";
    public const string appInviteReply = "app_invite:reply";
    public const string adShow = "ads:show";
    /// <summary>
    /// Three level-up names are distinct keys: levelup_claim:reply maps to LevelUpClaims,
    /// user_level_gold_claim:reply to LevelUpClaimGoldsReply, and user_level_up_claim:reply above
    /// to UserLevelUpClaimReply.
    /// </summary>
    public const string levelUpClaims = "levelup_claim:reply";
    public const string levelUpClaimGoldsReply = "user_level_gold_claim:reply";
    public const string slotMachineClaimReply = "slot_machine_claim_v1_3:reply";
    public const string fortuneWheelClaimReply = "fortune_wheel_v1_3_claim:reply";
    public const string gameplayProfileReply = "gameplay_profile:reply";
    /// <summary>
    /// The value is spelled hearbeat:reply; because lookups are exact, the key must keep this
    /// spelling, while the enum member it maps to is HeartbeatReply.
    /// </summary>
    public const string hearbeatReply = "hearbeat:reply";
    public const string reconnectingToServer = "reconnectingtoserver:reply";
    public const string feedbackReply = "feedback:reply";
    public const string successJoinUserUpdatesChannel = "success:join_user_updates_channel";
    /// <summary>
    /// The identifier repeats Channel, but the value is success:join_auth_channel, mapped to
    /// SuccessJoinAuthChannel.
    /// </summary>
    public const string successJoinAuthChannelChannel = "success:join_auth_channel";
    public const string deviceInfoReply = "device_info:reply";
    public const string levelUp = "level:up";
    public const string leaderboardInfoReply = "leaderboard_info:reply";
    public const string leaderboardRankReply = "leaderboard_rank:reply";
    public const string updateTournamentStats = "update:tournament_stats";
    public const string mergeUserReply = "merge_user:reply";
    /// <summary>
    /// This value shares the user_achievements: start with the unlocked and claim events, yet each
    /// full string is its own key; nothing splits on the colon.
    /// </summary>
    public const string userAchievementStatusNewUnlocked = "user_achievements:status";
    public const string updateLeaderboardRank = "update:user_rank";
    public const string updateClaimBonusReply = "update_claim:bonus";
    public const string userAchievementsToBeClaim = "user_achievements:claim";
    /// <summary>
    /// The identifier mixes case, but the value is user_redeem_points:reply and maps to
    /// UserRedeemBranchCredits.
    /// </summary>
    public const string userRedeembranchCredits = "user_redeem_points:reply";
    public const string userSharedLinkReply = "user_shared_link:reply";
    public const string cashGamePlayBestRoomReply = "cash_game_best_room:reply";
    public const string tournamentGamePlayBestRoomReply = "tournament_best_room:reply";
    /// <summary>
    /// update:reconnect_server is mapped to ServerReconnect, not to a member named after this
    /// identifier.
    /// </summary>
    public const string serverUpgradeMessage = "update:reconnect_server";
    /// <summary>
    /// Values with two colons, such as this one and the next, are still whole keys; a lookup must
    /// pass the complete string, for example offer_code:is_eligible:reply.
    /// </summary>
    public const string verifyFreeChipsBonusReply = "offer_code:is_eligible:reply";
    public const string redeemFreeChipsBonusReply = "redeem:offer_code:reply";
    public const string gameplayJoin = "gameplay:join";
    public const string gameplayLeave = "gameplay:leave";
    /// <summary>
    /// The identifier is gamesplayCurrentChair; the value gameplay:current_player maps to
    /// GameplayCurrentChair.
    /// </summary>
    public const string gamesplayCurrentChair = "gameplay:current_player";
    public const string gameplaySmallBlindBet = "gameplay:small_blind_bet";
    public const string gameplayBigBlindBet = "gameplay:big_blind_bet";
    public const string gameplayStartHand = "gameplay:start_hand";
    public const string gameplayRestartHand = "gameplay:restart_hand";
    public const string gameplayPlayerAction = "gameplay:player_action";
    public const string gameplayChat = "gameplay:chat";
    public const string gameplayTipDealer = "gameplay:tip_dealer";
    public const string gameplayGiftPlayer = "gameplay:gift_player";
    public const string gameplayBlindsChange = "gameplay:blinds_change";
    public const string gameplayTournamentOver = "gameplay:tournament_over";
    public const string gameplayHoleCards = "gameplay:hole_cards";
    public const string friendsSearchListReply = "friends_search_list:reply";
    public const string friendsListReply = "friends_list:reply";
    public const string addFriendsReply = "add_friends_request:reply";
    /// <summary>
    /// update_request_status:reply maps to UpdateFriendRequest, which drops the Reply suffix used
    /// by the neighbouring entries.
    /// </summary>
    public const string updateFriendRequestReply = "update_request_status:reply";
    public const string getFrdRequestSentReply = "user_sent_list:reply";
    public const string getFrdRequestReceiveReply = "user_receive_list:reply";
    public const string getPrivateCashGameRoomsReply = "get_private_cash_game_rooms:reply";
    public const string createPrivateCashGameRoomReply = "create_private_cash_game_room:reply";
    /// <summary>
    /// emoji:reply maps to GetEmojiChat; gameplay:emoji on the next line is a separate key mapped
    /// to GameplayEmoji.
    /// </summary>
    public const string getChatEmojiReply = "emoji:reply";
    public const string gameplayEmoji = "gameplay:emoji";


    /// <summary>
    /// Keyed by the constants above plus phx_close. Reading a missing key through the indexer
    /// throws KeyNotFoundException, so a caller that may meet names not listed here needs
    /// TryGetValue or ContainsKey.
    /// </summary>
    public Dictionary<string, ServerChannelEventType> eventReplyMap;

    /// <summary>
    /// Builds a fresh dictionary on each construction, so two EventReply objects never share
    /// entries, and a change to one map leaves the other as built.
    /// </summary>
    public EventReply()
    {
        // Entries are added with the indexer, which overwrites an existing key instead of throwing
        // as Add would; if two constants ever shared a value, the later line would win without
        // notice.
        eventReplyMap = new Dictionary<string, ServerChannelEventType>();
        // The order of these lines does not affect lookups; it can only affect the dictionary's
        // enumeration order, which the type does not guarantee.
        eventReplyMap[successGetLobbyInfo] = ServerChannelEventType.SuccessGetLobbyInfo;
        eventReplyMap[games] = ServerChannelEventType.UpdateRooms;
        eventReplyMap[updateProfile] = ServerChannelEventType.UpdateUserProfile;
        eventReplyMap[updateUserStats] = ServerChannelEventType.UpdateUserStats;
        eventReplyMap[userCreated] = ServerChannelEventType.UserCreated;
        eventReplyMap[login] = ServerChannelEventType.LoginCompleted;
        eventReplyMap[updateGameState] = ServerChannelEventType.UpdateGameplayState;
        eventReplyMap[gameplayUserWon] = ServerChannelEventType.GameplayUserWon;
        eventReplyMap[gameplayUserLost] = ServerChannelEventType.GameplayUserLost;
        eventReplyMap[gameplayChat] = ServerChannelEventType.GameplayChat;
        eventReplyMap[gameplayGiftPlayer] = ServerChannelEventType.GameplayGiftPlayer;
        eventReplyMap[iapsReceived] = ServerChannelEventType.IAPsReceived;
        eventReplyMap[videoWatchReplyReceived] = ServerChannelEventType.VideoWatchReplyReceived;
        eventReplyMap[updateChipsAndGold] = ServerChannelEventType.UpdateChipsAndGolds;
        eventReplyMap[updateSelectedTableModel] = ServerChannelEventType.UpdateSelectedTableModel;
        // phx_close is the close event of the Phoenix channels protocol; no constant above holds
        // it, so this literal is the only place the key is spelled.
        eventReplyMap["phx_close"] = ServerChannelEventType.ChannelClose;
        eventReplyMap[facebookLoginReplyReceived] = ServerChannelEventType.FacebookLoginReply;
        eventReplyMap[facebookVerifyReplyReceived] = ServerChannelEventType.FacebookVerifyReply;
        eventReplyMap[purchaseIAPReply] = ServerChannelEventType.PurchaseIAPReply;
        eventReplyMap[bonusReply] = ServerChannelEventType.BonusReply;
        eventReplyMap[dailyBonusClaimReply] = ServerChannelEventType.DailyBonusClaimReply;
        eventReplyMap[achievementClaimReply] = ServerChannelEventType.AchievementClaimReply;
        eventReplyMap[userLevelUpClaimReply] = ServerChannelEventType.UserLevelUpClaimReply;
        eventReplyMap[welcomeBonusClaimReply] = ServerChannelEventType.WelcomeBonusClaimReply;
        eventReplyMap[avatarsReceived] = ServerChannelEventType.AvatarsReceived;
        eventReplyMap[giftsReceived] = ServerChannelEventType.GiftsReceived;
        eventReplyMap[achievementsReceived] = ServerChannelEventType.AchievementsReceived;
        eventReplyMap[userAchievementNewUnlocked] = ServerChannelEventType.UserAchievementNewUnlocked;
        eventReplyMap[userAchievementsUnlocked] = ServerChannelEventType.UserAchievementsUnlocked;
        
        eventReplyMap[roomInfoSubRoomReply] = ServerChannelEventType.RoomInfoSubRoom;
        eventReplyMap[roomInfoTournamentSubRoomReply] = ServerChannelEventType.RoomInfoTournamentSubRoom;
        eventReplyMap[joinSubRoomReply] = ServerChannelEventType.JoinSubRoomReply;
        eventReplyMap[subRoomRebuyChips] = ServerChannelEventType.SubRoomRebuyChips;
        eventReplyMap[appInviteReply] = ServerChannelEventType.AppInviteReply;

        eventReplyMap[adShow] = ServerChannelEventType.AdShow;
        eventReplyMap[levelUpClaimGoldsReply] = ServerChannelEventType.LevelUpClaimGoldsReply;
        eventReplyMap[slotMachineClaimReply] = ServerChannelEventType.SlotMachineClaimReply;
        eventReplyMap[fortuneWheelClaimReply] = ServerChannelEventType.FortuneWheelClaimReply;
        eventReplyMap[gameplayTipDealer] = ServerChannelEventType.GameplayTipDealer;
        eventReplyMap[gameplayTournamentOver] = ServerChannelEventType.GameplayTournamentOver;
        eventReplyMap[gameplayBlindsChange]= ServerChannelEventType.GameplayBlindsChange;
        eventReplyMap[gameplayProfileReply] = ServerChannelEventType.GameplayProfileReply;
        eventReplyMap[hearbeatReply] = ServerChannelEventType.HeartbeatReply;
        eventReplyMap[feedbackReply] = ServerChannelEventType.FeedbackReply;
        eventReplyMap[successJoinUserUpdatesChannel] = ServerChannelEventType.SuccesJoinUserUpdatesChannel;
        eventReplyMap[gameplayTimedout] = ServerChannelEventType.GameplayTimedout;
        eventReplyMap[deviceInfoReply] = ServerChannelEventType.DeviceInfoReply;
        eventReplyMap[levelUp] = ServerChannelEventType.LevelUp;
        eventReplyMap[successJoinAuthChannelChannel] = ServerChannelEventType.SuccessJoinAuthChannel;
        eventReplyMap[leaderboardInfoReply] = ServerChannelEventType.LeaderboardInfoReply;
        eventReplyMap[leaderboardRankReply] = ServerChannelEventType.LeaderboardRankReply;
        // update:tournament_stats is distinct from update:user_stats; both begin with update:, but
        // the full string selects UpdateTournamentStats.
        eventReplyMap[updateTournamentStats] = ServerChannelEventType.UpdateTournamentStats;
        eventReplyMap[mergeUserReply] = ServerChannelEventType.MergeUserReply;
        eventReplyMap[userAchievementStatusNewUnlocked] = ServerChannelEventType.UserAchievementStatusNewUnlocked;
        eventReplyMap[updateLeaderboardRank] = ServerChannelEventType.UpdateLeaderboardRank;
        eventReplyMap[updateClaimBonusReply] = ServerChannelEventType.UpdateClaimBonusReply;
        eventReplyMap[levelUpClaims] = ServerChannelEventType.LevelUpClaims;
        eventReplyMap[userAchievementsToBeClaim] = ServerChannelEventType.UserAchievementToBeClaim;
        eventReplyMap[userRedeembranchCredits] = ServerChannelEventType.UserRedeemBranchCredits;
        eventReplyMap[userSharedLinkReply] = ServerChannelEventType.UserSharedLinkReply;
        // These two enum members start with a lowercase letter, unlike the rest; their keys are
        // cash_game_best_room:reply and tournament_best_room:reply.
        eventReplyMap[cashGamePlayBestRoomReply] = ServerChannelEventType.cashGamePlayBestRoomReply;
        eventReplyMap[tournamentGamePlayBestRoomReply] = ServerChannelEventType.tournamentGamePlayBestRoomReply;
        eventReplyMap[serverUpgradeMessage] = ServerChannelEventType.ServerReconnect;
        eventReplyMap[gameplayJoin] = ServerChannelEventType.GameplayJoin;
        eventReplyMap[gameplayLeave] = ServerChannelEventType.GameplayLeave;
        eventReplyMap[gamesplayCurrentChair] = ServerChannelEventType.GameplayCurrentChair;
        eventReplyMap[gameplaySmallBlindBet] = ServerChannelEventType.GameplaySmallBlindBet;
        eventReplyMap[gameplayBigBlindBet] = ServerChannelEventType.GameplayBigBlindBet;
        eventReplyMap[gameplayStartHand] = ServerChannelEventType.GameplayStartHand;
        eventReplyMap[gameplayRestartHand] = ServerChannelEventType.GameplayRestartHand;
        // Each gameplay: key, such as gameplay:player_action here, maps to a type whose name
        // begins with Gameplay.
        eventReplyMap[gameplayPlayerAction] = ServerChannelEventType.GameplayPlayerAction;
        eventReplyMap[gameplayHoleCards] = ServerChannelEventType.GameplayHoleCards;
        eventReplyMap[verifyFreeChipsBonusReply] = ServerChannelEventType.VerifyFreeChipsBonusReply;
        eventReplyMap[redeemFreeChipsBonusReply] = ServerChannelEventType.RedeemFreeChipsBonusReply;
        eventReplyMap[friendsSearchListReply] = ServerChannelEventType.FriendsSearchListReply;
        eventReplyMap[friendsListReply] = ServerChannelEventType.FriendsListReply;
        eventReplyMap[addFriendsReply] = ServerChannelEventType.AddFriendsReply;
        eventReplyMap[updateFriendRequestReply] = ServerChannelEventType.UpdateFriendRequest;
        eventReplyMap[getFrdRequestSentReply] = ServerChannelEventType.GetFriendRequestSentReply;
        eventReplyMap[getFrdRequestReceiveReply] = ServerChannelEventType.GetFriendRequestReceiveReply;
        eventReplyMap[getPrivateCashGameRoomsReply] = ServerChannelEventType.GetPrivateCashGameRoomsReply;
        eventReplyMap[createPrivateCashGameRoomReply] = ServerChannelEventType.CreatePrivateCashGameRoomReply;
        eventReplyMap[getChatEmojiReply] = ServerChannelEventType.GetEmojiChat;
        eventReplyMap[gameplayEmoji] = ServerChannelEventType.GameplayEmoji;
        
    }
}
