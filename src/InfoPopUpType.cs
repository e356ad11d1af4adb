/// <summary>
/// Thirteen info pop-up kinds covering purchases, bonuses, exit choices, logins, video watching,
/// errors and network state.
/// </summary>
public enum InfoPopUpType {
    PURCHASE_SUCCESSFUL,
    PURCHASE_FAILURE,
    BONUS_RECEIVED,
    CONNECTION_LOST,
    EXIT_NO,
    EXIT_YES,
    LOGIN_SUCCESS,
    LOGIN_FAILURE,
    UNKNOWN_ERROR,
    VIDEO_WATCH_UNSUCCESSFUL,
    NETWORK_CONNECTED,
    NETWORK_DISCONNECTED,
    CONNECTION_ERROR
}
