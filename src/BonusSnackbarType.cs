/// <summary>
/// Lists ten bonus snackbar kinds with implicit values, starting at 0 for WELCOME and counting
/// upward in order.
/// </summary>
public enum BonusSnackbarType {
    WELCOME,
    VIDEO_WATCH,
    FACEBOOK_LOGIN,
    DAILY_BONUS,
    FACEBOOK_APP_INVITE,
    LEVE_UP_GOLDS,
    SLOT_MACHINE_CHIPS,
    FORTUNE_WHEEL_CHIPS,
    FEEDBACK_GIVEN,
    FREE_CHIPS
}
