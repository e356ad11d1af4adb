/// <summary>
/// Three network states, numbered implicitly Connected 0, Retrying 1 and Disconnected 2.
/// </summary>
public enum NetworkConnectionState {
    Connected, 
    Retrying,
    Disconnected
}
