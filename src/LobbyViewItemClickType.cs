/// <summary>
/// Five lobby click kinds: tournaments, cash games, the quick-play form of each, and the back
/// click.
/// </summary>
public enum LobbyViewItemClickType {
    TOURNAMENTS,
    CASHGAMES,
    QUICKPLAY_TOURNAMENTS,
    QUICKPLAY_CASH_GAMES,
    ROOMSBACKCLICKED
}
