/// <summary>
/// Callback signature whose handlers receive an EmojisModel and return nothing.
/// </summary>
public delegate void EmojisDelegate(EmojisModel emojisModel);
