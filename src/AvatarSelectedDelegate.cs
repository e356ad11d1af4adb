/// <summary>
/// Callback signature whose handlers take a single AvatarModel argument.
/// </summary>
public delegate void AvatarSelectedDelegate(AvatarModel avatarModel);
