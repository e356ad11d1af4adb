/*
 * Collects the string keys for stored player preferences as constants: two auth token keys,
 * setting keys, cached data keys and push notification entries. Using these constants instead of
 * repeating the literals keeps every reader and writer on the same key.
 */
using UnityEngine;

public static class PlayerPrefKeys {
    /// <summary>
    /// Changing any value here leaves data saved under the old string unreachable through the new
    /// key.
    /// </summary>
    public const string FB_AUTH_TOKEN_KEY = "FB_AUTH_TOKEN";
    public const string GUEST_AUTH_TOKEN_KEY = "GUEST_AUTH_TOKEN";

    /// <summary>
    /// The stored strings often differ from the constant names, for example MUSIC_KEY maps to
    /// "Music", so search by value when tracing saved data.
    /// </summary>
    public const string MUSIC_KEY = "Music";
    public const string SFX_KEY = "SFX";
    public const string AUTOSIT_KEY = "Autosit";
    public const string INAPP_NOTIFICATION_KEY = "InAppNotification";
    public const string EMAIL_PROMOTIONS_KEY = "EmailPromotion";
    public const string TABLE_SELECTED = "TableSelected";
    public const string QUOTES = "quotes";
    public const string VIBRATION = "Vibration";
    public const string PUSH_NOTIFICATION_ASKED = "PushNotificationAsked";
    public const string IAP_DATA = "IAP_DATA";
    public const string ACHIEVEMENTS_DATA = "ACHIEVEMENTS_DATA";
    public const string AVATARS_DATA = "AVATARS_DATA";
    public const string PUSH_NOTIFICATION_GENERATED = "PushNotificationGenerated";
    public const string PUSH_NOTIFICATION_TOKEN = "PushNotificationToken";
}
