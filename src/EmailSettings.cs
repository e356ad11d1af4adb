using UnityEngine;

/// <summary>
/// Whether the player wants promotional e-mails, kept in PlayerPrefs under EMAIL_PROMOTIONS_KEY as
/// 1 (yes) or 0 (no). It is yes until the player turns it off.
/// </summary>
public static class EmailSettings {

    public static bool IsEmailPromotionsRequired () {
        return PlayerPrefs.GetInt (PlayerPrefKeys.EMAIL_PROMOTIONS_KEY, 1) == 1;
    }

    public static void SaveEmailPromotionsRequired (bool isRequired) {
        PlayerPrefs.SetInt (PlayerPrefKeys.EMAIL_PROMOTIONS_KEY, isRequired ? 1 : 0);
    }
}
