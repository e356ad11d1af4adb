/// <summary>
/// Callback signature whose handlers receive a CustomMusicModel and return nothing.
/// </summary>
public delegate void CustomMusicDelegate(CustomMusicModel customMusic);
