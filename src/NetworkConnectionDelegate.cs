/// <summary>
/// Callback signature whose handlers receive a NetworkConnectionModel and return nothing.
/// </summary>
public delegate void NetworkConnectionDelegate(NetworkConnectionModel networkConnectionModel);
