/*
 * Holds the levels, golds and chips a level-up offers to claim, and decides whether anything can
 * be claimed.
 */
using Newtonsoft.Json;
using UnityEngine;

public class LevelUpClaimsModel 
{
    [JsonProperty("levels_to_claim")]
    public long? levelsToClaim;

    [JsonProperty("golds_to_claim")]
    public long? goldsToClaim;

    [JsonProperty("chips_to_claim")]
    public long? chipsToClaim;

    [JsonProperty("current_level")]
    public long? currentLevel;

    /// <summary>
    /// The three amounts start at 0 rather than null; currentLevel is left null.
    /// </summary>
    public LevelUpClaimsModel()
    {
        levelsToClaim = 0;
        goldsToClaim = 0;
        chipsToClaim = 0;
    }

    public bool canClaim()
    {
        // Only golds and chips count: a null amount compares as false, so 2 levels with no golds
        // or chips gives false.
        if (goldsToClaim > 0 || chipsToClaim > 0)
        {
            return true;
        }

        return false;
    }
}
