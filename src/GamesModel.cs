/*
 * Deserialization target for the games payload, mapping the "tournaments" and "cash_games" JSON
 * keys onto their models.
 */
using Newtonsoft.Json;

[System.Serializable]
public class GamesModel
{

    [JsonProperty("tournaments")]
    public TournamentsModel tournaments;
    [JsonProperty("cash_games")]
    public CashGamesModel cashGames;
}
