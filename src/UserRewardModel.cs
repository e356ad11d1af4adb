/// <summary>
/// A reward ready for the player: data holds an AchievementUnlockModel or a LevelUpModel, as
/// userRewardType says.
/// </summary>
public class UserRewardModel {
    public UserRewardType userRewardType;

    public object data;
}
