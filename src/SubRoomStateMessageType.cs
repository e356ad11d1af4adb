/// <summary>
/// Three message outcomes: SUCCESS, ERROR and a separate REBUY case.
/// </summary>
public enum SubRoomStateMessageType {
  SUCCESS,
  ERROR,
  REBUY
}
