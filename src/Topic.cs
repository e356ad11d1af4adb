/// <summary>
/// Holds channel topic strings as constants, each starting with a v-prefixed tag before the first
/// colon, such as v3_0 for the lobby and guest channels. The sub-room and tournament sub-room
/// values end in a colon, so any text appended to them follows it directly.
/// </summary>
public class Topic
{
    public const string gamesChannel = "v2_0:games:channel";
    public const string userUpdatesChannel = "v2_0:user_updates:channel";
    public const string  lobbyChannel = "v3_0:lobby:channel";
    public const string profileChannel = "v2_0:user_profile:channel";
    public const string iapChannel = "v2_0:iap:channel";
    public const string bonusChannel = "v2_0:bonus:channel";
    public const string socialChannel = "v1_0:social_user:channel";
    public const string guestChannel = "v3_0:guest_user:channel";
    public const string roomInfoChannel = "v1_0:room_info:channel";
    public const string subRoomChannel = "v1_3_11:sub_room:channel:";
    public const string tournamentSubRoomChannel = "v1_3_11:tournament_sub_room:channel:";
    public const string authChannel = "v2_0:auth:channel";
    public const string friendsChannel = "v1_0:friend_list:channel";
    public const string privateRoomsChannel = "v1_0:private_rooms:channel";
}
