/// <summary>
/// Callback signature whose handlers take a single AvatarsModel argument.
/// </summary>
public delegate void AvatarsDelegate(AvatarsModel avatarsModel);
