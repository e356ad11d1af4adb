using UnityEngine;

/// <summary>
/// Builds the settings model from what the player saved, so a broadcast always carries the stored
/// values.
/// </summary>
public static class SettingsUpdates {

    public static SettingsModel getCurrentSettings () {
        SettingsModel settingsModel = new SettingsModel ();
        settingsModel.isVibrationEnabled = VibrationSettings.IsVibrationEnabled ();
        settingsModel.sfxVolume = SoundSettings.fetchSFXVolume ();
        settingsModel.musicVolume = SoundSettings.fetchMusicVolume ();
        return settingsModel;
    }
}
