using UnityEngine;

/// <summary>
/// Whether the player wants in-app notifications, kept in PlayerPrefs under
/// INAPP_NOTIFICATION_KEY as 1 (yes) or 0 (no). It is yes until the player turns it off.
/// </summary>
public static class InAppSettings {

    public static bool IsInAppNotificationRequired () {
        return PlayerPrefs.GetInt (PlayerPrefKeys.INAPP_NOTIFICATION_KEY, 1) == 1;
    }

    public static void SaveInAppNotificationRequired (bool isRequired) {
        PlayerPrefs.SetInt (PlayerPrefKeys.INAPP_NOTIFICATION_KEY, isRequired ? 1 : 0);
    }
}
