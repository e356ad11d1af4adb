/// <summary>
/// Callback shape that takes one achievement UID string and returns nothing.
/// </summary>
public delegate void UserAchievementNewUnlockedDelegate(
  string achievementUID
);
