/// <summary>
/// Callback shape that takes one SettingsModel and returns nothing.
/// </summary>
public delegate void SettingsDelegate(SettingsModel settings);
