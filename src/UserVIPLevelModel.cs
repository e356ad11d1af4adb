/*
 * Maps the VIP level payload: levels arrive as strings and the spend still needed as a nullable
 * USD amount.
 */
using Newtonsoft.Json;

[System.Serializable]
public class UserVIPLevelModel {
    [JsonProperty ("current_level")]
    public string currentLevel;

    [JsonProperty ("next_level")]
    public string nextLevel;

    [JsonProperty ("iap_required_usd")]
    public float? iapsRequiredForNextLevel;
}
