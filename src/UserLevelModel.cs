/*
 * Reads a user's level progress from JSON: current and next level, wins and points needed, games
 * played and progress through the current level.
 */
using UnityEngine;
using Newtonsoft.Json;

[System.Serializable]
public class UserLevelModel
{

    /// <summary>
    /// Every field is nullable, so a key missing from the JSON stays null rather than zero.
    /// </summary>
    [JsonProperty("current_level")]
    public long? currentLevel;

    [JsonProperty("next_level")]
    public long? nextLevel;

    [JsonProperty("wins_required")]
    public long? winsRequiredForNextLevel;

    [JsonProperty("total_games")]
    public long? totalGames;

    [JsonProperty("current_level_percentage")]
    public float? currentLevelPercentage;

    [JsonProperty("required_points_for_next_level")]
    public long? requiredPointsForNextLevel;


    [JsonProperty("next_level_points")]
    public long? nextLevelPoints;

    [JsonProperty("current_level_points")]
    public long? currentLevelPoints;
}
