/// <summary>
/// Callback shape that takes one UserAchievementsModel and returns nothing.
/// </summary>
public delegate void UserAchievementsDelegate(
  UserAchievementsModel userAchievementsModel
);
