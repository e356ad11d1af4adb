/*
 * Payload for a user who won: user and sub-room ids, seat index, rank, winnings in value and gold,
 * picture, alias, level and tournament status.
 */
using System;
using Newtonsoft.Json;

[Serializable]
public class UserGameWonModel
{
    [JsonProperty("user_id")]
    public string userId;

    [JsonProperty("sub_room_id")]
    public string subRoomId;

    [JsonProperty("chair_index")]
    public long? chairIndex;

    /// <summary>
    /// Unlike the other numbers, userLevel is a plain int, so a missing value becomes 0 rather than
    /// null.
    /// </summary>
    [JsonProperty("user_level")]
    public int userLevel;

    [JsonProperty("chair_rank")]
    public long? chairRank;

    [JsonProperty("winning_value")]
    public long? winningValue;

    [JsonProperty("winning_golds")]
    public long? winningGolds;

    [JsonProperty("profile_pic_url")]
    public string profilePicUrl;

    [JsonProperty("user_alias")]
    public string aliasName;

    [JsonProperty("tournament_status")]
    public string tournamentStatus;
}
