/*
 * One received friend request read from JSON; the other player's ID comes from friend_user_id and
 * is stored in userId.
 */
using Newtonsoft.Json;
using System;

[Serializable]
public class RequestReceiveListModel
{
    [JsonProperty("friend_user_id")]
    public string userId;

    [JsonProperty("alias")]
    public string aliasname;

    [JsonProperty("profile_pic_url")]
    public string profilePic;

    [JsonProperty("level")]
    public long? level;

    [JsonProperty("request_status")]
    public string requestStatus;
}
