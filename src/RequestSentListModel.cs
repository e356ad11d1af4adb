/*
 * One sent friend request read from JSON, with the other player's ID, alias, picture, optional
 * level and request status.
 */
using Newtonsoft.Json;
using System;

[Serializable]
public class RequestSentListModel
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
