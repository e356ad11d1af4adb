using UnityEngine;

/// <summary>
/// The auto-sit choice, kept in PlayerPrefs under AUTOSIT_KEY as 1 (on) or 0 (off). It is on
/// until the player turns it off.
/// </summary>
public static class AutoSitSettings {

    public static bool IsAutoSit () {
        return PlayerPrefs.GetInt (PlayerPrefKeys.AUTOSIT_KEY, 1) == 1;
    }

    public static void SaveAutoSit (bool isAutoSit) {
        PlayerPrefs.SetInt (PlayerPrefKeys.AUTOSIT_KEY, isAutoSit ? 1 : 0);
    }
}
