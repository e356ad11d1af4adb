/// <summary>
/// Callback shape that takes one UserStatsModel and returns nothing.
/// </summary>
public delegate void UserStatsDelegate(UserStatsModel userStatsModel);
