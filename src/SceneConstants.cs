/// <summary>
/// Groups scene names as string constants so every caller shares one spelling per scene; because
/// const values are copied into the code that uses them, changing a value here needs those callers
/// recompiled to take effect.
/// </summary>
public static class SceneConstants {
  public const string SPLASH_SCENE = "Splash";
  public const string HOME_SCENE = "Home";
  public const string GAMEPLAY_SCENE = "Gameplay";
  public const string LEADERBOARD_SCENE = "Leaderboard";
  public const string USER_PROFILE_SCENE = "UserProfile";
  public const string USER_SETTING_SCENE = "UserSettings";
  public const string USER_IAP_SCENE = "UserIAP";
  public const string SLOT_MACHINE_SCENE = "SlotMachine";
  public const string FORTUNE_WHEEL_SCENE = "FortuneWheel";
  public const string BUDDYLIST_SCENE = "BuddyList";
  public const string GAMEPLAY_TUTORIAL_SCENE = "GameplayTutorial";
}
