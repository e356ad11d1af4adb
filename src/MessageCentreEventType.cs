/// <summary>
/// Three message centre event kinds, implicitly numbered ACHIEVEMENT 0, LEVELUP 1 and
/// REDEEM_REWARDS 2.
/// </summary>
public enum MessageCentreEventType {
    ACHIEVEMENT,
    LEVELUP,
    REDEEM_REWARDS
}
