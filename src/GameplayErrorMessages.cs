/// <summary>
/// String constants for gameplay error codes: missing sub room, internal error, no empty chair,
/// invalid user, user already joined and too few chips to play.
/// </summary>
public class GameplayErrorMessages
{
    public const string subRoomDoesNotExits = "SUB_ROOM_DOESNT_EXIST";
    public const string internalError = "INTERNAL_ERROR";
    public const string noEmptyChair = "NO_EMPTY_CHAIR";
    public const string invalidUser = "INVALID_USER";
    public const string userAlreadyJoin = "USER_ALREADY_JOINED";
    public const string notEnoughChips = "NOT_ENOUGH_CHIPS_TO_PLAY";
}
