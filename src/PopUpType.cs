/// <summary>
/// Names thirty-eight pop-up kinds, from purchase and rebuy screens to settings, rewards, room info
/// and chats; values are implicit, IAP 0 through CHATS 37, so a value stored or sent as a number
/// changes meaning if a member is inserted.
/// </summary>
public enum PopUpType {
    IAP,
    REBUY,
    NOT_ENOUGH_CHIPS_TO_JOIN_ROOM,
    TABLE_ERROR,
    USER_PROFILE,
    SETTINGS,
    GAMEPLAY_SETTINGS,
    ACHIEVEMENTS,
    SLOT_MACHINE,
    FORTUNE_WHEEL,
    HAND_RANK,
    LEADERBOARD,
    USER_GAME_LOST,
    USER_GAME_WON,
    TOURNAMENT_OVER,
    EXIT_TO_LOBBY,
    LEVEL_UP,
    ACHIEVEMENT_UNLOCKED,
    BLINDS_CHANGE,
    CUSTOM_MUSIC_PLAYER,
    MESSAGE_CENTRE,
    SOCIAL_BONUS,
    WELCOME_BONUS,
    NOTIFICATION_BONUS,
    MERGE_USER,
    IN_APP_OFFER,
    REDEEM_BONUS,
    GIFTS,
    SHAREANDINVITE,
    CLAIM_REWARD,
    RATE_US,
    SELECTED_ROOM_INFO,
    HIDE_SELECTED_ROOM_INFO,
    FB_LOGGED_IN,
    TOURNAMENT_DOES_NOT_EXISTS,
    GAMEPLAY_FRIENDS_LIST,
    PRIVATE_ROOM,
    CHATS
}
