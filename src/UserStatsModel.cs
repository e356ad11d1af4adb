/*
 * JSON shape of the user_stats payload; any member comes back null when the server omits its key.
 */
using Newtonsoft.Json;

[System.Serializable]
public class UserStatsModel {
    [JsonProperty ("wins")]
    public UserWinsModel userWins;

    [JsonProperty ("exp_level")]
    public UserLevelModel userLevel;

    [JsonProperty ("best_hand")]
    public UserBestHandModel userBestHand;

    [JsonProperty ("golds_to_claim")]
    public long? goldToClaim;
}
