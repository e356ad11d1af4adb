/// <summary>
/// Keeps a multicast BonusDelegate chain. Subscribe and Unsubscribe add and remove handlers, and
/// Broadcast passes one UserBonusModel to every handler, skipping the call when none remain.
/// </summary>
public class BonusSubscription : Subscriber<BonusDelegate, UserBonusModel>
{
  BonusDelegate bonusDelegates;

  public BonusSubscription()
  {
  }

  public void Subscribe(BonusDelegate bonusDelegate)
  {
    bonusDelegates += bonusDelegate;
  }

  public void Unsubscribe(BonusDelegate bonusDelegate)
  {
    bonusDelegates -= bonusDelegate;
  }

  public void Broadcast(UserBonusModel userBonusModel)
  {
    if (bonusDelegates != null)
      bonusDelegates(userBonusModel);
  }
}
