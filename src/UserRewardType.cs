/// <summary>
/// Two reward kinds: LEVELUP_REWARD is 0 and ACHIEVEMENT_REWARD is 1.
/// </summary>
public enum UserRewardType {
  LEVELUP_REWARD,
  ACHIEVEMENT_REWARD
}
