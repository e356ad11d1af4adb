/// <summary>
/// The achievements catalogue together with the player's unlocked, in-progress and to-be-claimed
/// achievements.
/// </summary>
public class UserAchievementsModel {
    public AchievementsModel achievementsModel;

    public UserAchievementsUnlockedModel userAchievementsUnlockedModel;
}
