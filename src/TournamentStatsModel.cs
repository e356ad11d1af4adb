using Newtonsoft.Json;

/// <summary>
/// The player's tournament stats from update:tournament_stats. Each value stays null when the server
/// leaves it out.
/// </summary>
[System.Serializable]
public class TournamentStatsModel {
    [JsonProperty ("tournaments_played")]
    public long? tournamentsPlayed;

    [JsonProperty ("tournaments_won")]
    public long? tournamentsWon;

    [JsonProperty ("tournament_best_win")]
    public long? tournamentBestWin;

    [JsonProperty ("tournament_best_cards_rank")]
    public int? tournamentBestCardsRank;
}
