/// <summary>
/// Callback signature whose handlers receive the pot value as a plain int.
/// </summary>
public delegate void PotValueDelegate(int potValue);
