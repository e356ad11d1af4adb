/// <summary>
/// Callback signature whose handlers receive an AuthTokenUpdatedModel and return nothing.
/// </summary>
public delegate void AuthTokenUpdatedDelegate(AuthTokenUpdatedModel authTokenUpdatedModel);
