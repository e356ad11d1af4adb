/// <summary>
/// One row of the achievements list: the achievement, the player's progress on it and whether it
/// is locked or already claimed.
/// </summary>
public class UserAchievementItemModel {
    public Achievement achievement;

    public UserAchievementStatus userAchievementsStatus;

    public bool isLocked;

    public bool isClaimed;
}
