/// <summary>
/// Callback signature whose handlers receive one ClientChannelEvent argument.
/// </summary>
public delegate void ClientChannelEventDelegate(ClientChannelEvent response);
