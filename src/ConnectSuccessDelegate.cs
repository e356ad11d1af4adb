/// <summary>
/// Parameterless callback signature whose handlers receive no data and return nothing.
/// </summary>
public delegate void ConnectSuccessDelegate();
