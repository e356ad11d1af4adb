using UnityEngine;

/// <summary>
/// Whether button clicks vibrate the device, kept by PersistantPlayerPref under the Vibration key.
/// Vibration is on until the player turns it off.
/// </summary>
public static class VibrationSettings {

    public static bool IsVibrationEnabled () {
        return PersistantPlayerPref.instance.IsVibrationEnabled ();
    }

    public static void SaveVibration (bool isVibrationEnabled) {
        PersistantPlayerPref.instance.SetVibrationSetting (isVibrationEnabled);
    }
}
