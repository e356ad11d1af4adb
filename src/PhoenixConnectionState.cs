/// <summary>
/// Five connection states, from CONNECTION_SUCCESS at 0 through CLOSED at 4.
/// </summary>
public enum PhoenixConnectionState {
    CONNECTION_SUCCESS,
    CONNECTION_ERROR,
    DISCONNECTED,
    RETRYING,
    CLOSED
}
