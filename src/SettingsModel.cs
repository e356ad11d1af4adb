/// <summary>
/// The player's current settings, as SettingsUpdates reads them from the saved preferences.
/// </summary>
public class SettingsModel {
    public bool isVibrationEnabled;

    public float sfxVolume;

    public float musicVolume;
}
