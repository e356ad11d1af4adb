/*
 * Deserializes a level-up event: the user, the previous and current levels, and the pending
 * claims.
 */
using Newtonsoft.Json;
using UnityEngine;

public class LevelUpModel
{
    [JsonProperty("user_id")]
    public string userId;

    [JsonProperty("current_level")]
    public long? currentLevel;

    [JsonProperty("previous_level")]
    public long? previousLevel;

    [JsonProperty("levelup_claims")]
    public LevelUpClaimsModel levelUpClaims;
}
