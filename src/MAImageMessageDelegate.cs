/// <summary>
/// Callback signature whose handlers receive an MAImageMessageModel argument.
/// </summary>
public delegate void MAImageMessageDelegate(MAImageMessageModel maImageMessageModel);
