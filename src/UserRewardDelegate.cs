/// <summary>
/// Callback shape that takes one UserRewardModel and returns nothing.
/// </summary>
public delegate void UserRewardDelegate(UserRewardModel userRewardModel);
