/*
 * Payload for a user who lost: user and sub-room ids, seat index, final rank, picture, alias,
 * level and tournament status. The numbers are nullable longs, so absent keys give null.
 */
using System;
using Newtonsoft.Json;

[Serializable]
public class UserGameLostModel
{
    [JsonProperty("user_id")]
    public string userId;

    [JsonProperty("sub_room_id")]
    public string subRoomId;

    [JsonProperty("chair_index")]
    public long? chairIndex;

    [JsonProperty("chair_rank")]
    public long? chairRank;

    [JsonProperty("profile_pic_url")]
    public string profilePicUrl;

    [JsonProperty("user_alias")]
    public string aliasName;

    [JsonProperty("tournament_status")]
    public string tournamentStatus;

    [JsonProperty("user_level")]
    public long? userLevel;
}
