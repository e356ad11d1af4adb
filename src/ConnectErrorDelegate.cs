/// <summary>
/// Callback signature whose handlers receive a reason given as a string.
/// </summary>
public delegate void ConnectErrorDelegate(string reason);
