/// <summary>
/// Holds the LevelUpClaimsDelegate chain for level-up claim updates. Handlers join and leave with
/// Subscribe and Unsubscribe, and Broadcast sends one LevelUpClaimsModel to all of them, doing
/// nothing when the chain is empty.
/// </summary>
public class LevelUpClaimsSubscription : Subscriber<LevelUpClaimsDelegate, LevelUpClaimsModel>
{
  LevelUpClaimsDelegate levelUpClaimsDelegates;

  public LevelUpClaimsSubscription()
  {
  }

  public void Subscribe(LevelUpClaimsDelegate levelUpClaimsDelegate)
  {
    levelUpClaimsDelegates += levelUpClaimsDelegate;
  }

  public void Unsubscribe(LevelUpClaimsDelegate levelUpClaimsDelegate)
  {
    levelUpClaimsDelegates -= levelUpClaimsDelegate;
  }

  public void Broadcast(LevelUpClaimsModel levelUpClaimsModel)
  {
    if (levelUpClaimsDelegates != null)
      levelUpClaimsDelegates(levelUpClaimsModel);
  }
}
