/// <summary>
/// Callback signature whose handlers receive an AuthTokenExpiredModel and return nothing.
/// </summary>
public delegate void AuthTokenExpiredDelegate(AuthTokenExpiredModel authTokenExpiredModel);
