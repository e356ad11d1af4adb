/// <summary>
/// Callback signature whose handlers receive a GamesModel and return nothing.
/// </summary>
public delegate void GamesDelegate(GamesModel gamesModel);
