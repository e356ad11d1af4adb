/*
 * Cash-game win figures from the wins key; each is null when the server omits it.
 */
using Newtonsoft.Json;

[System.Serializable]
public class UserWinsModel {
    [JsonProperty ("best_win_usd")]
    public long? bestWin;

    [JsonProperty ("total_wins")]
    public long? totalWins;
}
