/// <summary>
/// Three values: TOURNAMENT and CASH_GAME room kinds, plus NONE as a third value.
/// </summary>
public enum SelectedRoomType {
    TOURNAMENT,
    CASH_GAME,
    NONE
}
