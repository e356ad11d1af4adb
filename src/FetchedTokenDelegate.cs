/// <summary>
/// Callback signature named FetchedToken whose handlers receive an AuthToken.
/// </summary>
public delegate void FetchedToken(AuthToken authToken);
