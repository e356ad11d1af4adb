/*
 * Deserializes a player's gameplay profile: chips, golds, level, win records, best hand, alias,
 * friend status, leaderboard ranks and tournament records. Every numeric field is nullable, so a
 * key absent from the JSON stays null instead of becoming 0.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

[System.Serializable]
public class GameplayProfile
{
    [JsonProperty("chips")]
    public long? chips;

    [JsonProperty("golds")]
    public long? golds;

    [JsonProperty("level")]
    public long? level;

    [JsonProperty("biggest_win_amount")]
    public long? biggestWinAmount;

    [JsonProperty("total_wins")]
    public int? totalWins;

    [JsonProperty("profile_pic_url")]
    public string profilePicUrl;

    [JsonProperty("best_cards_type")]
    public string bestCardsType;

    [JsonProperty("best_cards")]
    public List<string> bestCards;

    [JsonProperty("alias")]
    public string alias;

    [JsonProperty("friend_status")]
    public string friendStatus;

    /// <summary>
    /// The nested user_ranks object is read into a LeaderboardRankModel.
    /// </summary>
    [JsonProperty("user_ranks")]
    public LeaderboardRankModel userLeaderboardRanks;

    [JsonProperty("tournaments_won")]
    public long? tournamentsWon;

    [JsonProperty("tournaments_palyed")]
    public long? tournamentsPlayed;

    [JsonProperty("tournament_best_win")]
    public long? tournamentBestWin;

    /// <summary>
    /// A list of card strings, described by tournamentBestCardsType and the numeric
    /// tournamentBestCardsRank below.
    /// </summary>
    [JsonProperty("tournament_best_hand")]
    public List<string> tournamentBestHand;

    [JsonProperty("tournament_best_cards_type")]
    public string tournamentBestCardsType;

    [JsonProperty("tournament_best_cards_rank")]
    public long? tournamentBestCardsRank;
}
