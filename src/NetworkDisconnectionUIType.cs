/// <summary>
/// Two ways to show a disconnection, SNACKBAR 0 or LOADER 1.
/// </summary>
public enum NetworkDisconnectionUIType {
    SNACKBAR,
    LOADER
}
