/// <summary>
/// Callback signature whose handlers take a single AchievementsModel and return nothing.
/// </summary>
public delegate void AchievementsDelegate(AchievementsModel AchievementsModel);
