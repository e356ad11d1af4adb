/// <summary>
/// Callback signature with no parameters and no return value.
/// </summary>
public delegate void ConnectRetryDelegate();
