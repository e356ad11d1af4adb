/// <summary>
/// Callback signature whose handlers receive a GiftsModel and return nothing.
/// </summary>
public delegate void GiftsDelegate(GiftsModel giftsModel);
