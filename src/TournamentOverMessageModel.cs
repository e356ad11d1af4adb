/*
 * Tournament-over payload. It maps integer keys to lists of player results, each with rank, level,
 * user id, alias, picture URL and winnings in chips and gold.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

[Serializable]
public class TournamentOverMessageModel
{
    /// <summary>
    /// Json.NET turns the JSON object's string keys into ints, so a key that is not an integer
    /// makes deserialization fail.
    /// </summary>
    [JsonProperty("tournament_ranks")]
    public Dictionary<int, List<TournamentOverPlayerModel>> tournamentRanks;
}

[Serializable]
public class TournamentOverPlayerModel
{
    /// <summary>
    /// rank and userLevel are plain ints, so absent values read as 0; the winnings are nullable and
    /// read as null.
    /// </summary>
    [JsonProperty("rank")]
    public int rank;

    [JsonProperty("user_level")]
    public int userLevel;

    [JsonProperty("user_id")]
    public string userId;

    [JsonProperty("user_alias")]
    public string userAlias;

    [JsonProperty("winning_chips")]
    public long? winningChips;

    [JsonProperty("winning_golds")]
    public long? winningGolds;

    [JsonProperty("profile_pic_url")]
    public string profilePicUrl;
}
