/// <summary>
/// Callback signature whose handlers receive a LevelUpClaimsModel and return nothing.
/// </summary>
public delegate void LevelUpClaimsDelegate(LevelUpClaimsModel levelUpClaimsModel);
