/// <summary>
/// Five Facebook session outcomes: login and logout success or error, plus MERGE.
/// </summary>
public enum FbSessionType {
    LOGIN_SUCCESS,
    LOGIN_ERROR,
    LOGOUT_SUCCESS,
    LOGOUT_ERROR,
    MERGE
}
