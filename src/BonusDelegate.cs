/// <summary>
/// Callback signature whose handlers receive a UserBonusModel and return nothing.
/// </summary>
public delegate void BonusDelegate(UserBonusModel userBonusModel);
