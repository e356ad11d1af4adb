/// <summary>
/// What the reward-claim panel shows: data is an Achievement, a LevelUpModel or a
/// BranchCreditPointsModel, as userRewardClaimType says.
/// </summary>
public class UserRewardClaimModel {
    public UserRewardClaimType userRewardClaimType;

    public object data;

    public UserRewardClaimModel (UserRewardClaimType userRewardClaimType) {
        this.userRewardClaimType = userRewardClaimType;
    }
}
