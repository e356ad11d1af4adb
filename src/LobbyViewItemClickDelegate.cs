/// <summary>
/// Callback signature whose handlers receive a LobbyViewItemClickModel and return nothing.
/// </summary>
public delegate void LobbyViewItemClickDelegate(LobbyViewItemClickModel lobbyViewItemClickModel);
