/// <summary>
/// Values shared with the server and the shipped table states.
/// </summary>
public static class Constants
{
    /// <summary>
    /// Kinds of cash sub-room. The tutorial's table states carry FREE_PLAY as their sub_room_id, and
    /// only those states are rendered there.
    /// </summary>
    public static class CASH_SUB_ROOM_TYPES
    {
        public const string FREE_PLAY = "free_play";
    }
}
