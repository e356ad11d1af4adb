/// <summary>
/// Callback signature whose handlers receive an integer socket id.
/// </summary>
public delegate void ConnectCloseDelegate(int socketId);
