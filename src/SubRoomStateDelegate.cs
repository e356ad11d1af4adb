/// <summary>
/// Callback shape that takes one SubRoomStateMessage and returns nothing.
/// </summary>
public delegate void SubRoomStateDelegate(SubRoomStateMessage subRoomStateMessage);
