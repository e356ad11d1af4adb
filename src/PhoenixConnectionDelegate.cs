/// <summary>
/// Callback signature whose handlers receive a PhoenixConnectionModel and return nothing.
/// </summary>
public delegate void PhoenixConnectionDelegate(PhoenixConnectionModel phoenixConnectionModel);
