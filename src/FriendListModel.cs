/*
 * One friend entry read from JSON: user ID, alias, picture URL, optional level, online state, a
 * string friend flag, last login text and the room the friend is currently in.
 */
using Newtonsoft.Json;
using System;

[Serializable]
public class FriendListModel
{
    [JsonProperty("user_id")]
    public string userId;

    [JsonProperty("alias")]
    public string aliasname;

    [JsonProperty("profile_pic_url")]
    public string profilePic;

    [JsonProperty("level")]
    public long? level;

    [JsonProperty("online_status")]
    public bool onlineStatus;

    [JsonProperty("is_friend")]
    public string isFriend;

    [JsonProperty("last_logged_in_at")]
    public string lastLoggedIn;

    [JsonProperty("current_playing_room")]
    public JoinRoomModel roomModel;
}
