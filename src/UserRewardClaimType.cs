/// <summary>
/// Four claim kinds: ACHIEVEMENT, LEVELUP, REFFERAL_REWARDS and CLAIM_BONUS, numbered 0 through 3.
/// </summary>
public enum UserRewardClaimType {
  ACHIEVEMENT,
  LEVELUP,
  REFFERAL_REWARDS,
  CLAIM_BONUS
}
