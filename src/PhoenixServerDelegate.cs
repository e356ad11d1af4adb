/// <summary>
/// Callback signature whose handlers receive one ServerChannelEvent argument.
/// </summary>
public delegate void PhoenixServerDelegate(ServerChannelEvent response);
