/*
 * Holds the player's achievements, their progress and the ones still waiting for a reward claim,
 * filled from JSON through Newtonsoft.Json; its only logic counts the pending claims.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>
/// The player's achievements as user_achievements:unlocked sends them.
/// </summary>
[System.Serializable]
public class UserAchievementsUnlockedModel {
    [JsonProperty ("user_achievements")]
    public List<UserAchievement> userAchievements;

    [JsonProperty ("user_achievements_status")]
    public List<UserAchievementStatus> userAchievementsStatus;

    [JsonProperty ("user_achievements_to_be_claimed")]
    public List<UserAchievementToBeClaimed> userAchievementsToBeClaimed;

    /// <summary>
    /// A missing to-be-claimed list counts as 0, so callers get a count without a null check.
    /// </summary>
    public int getCountOfAchievementsToBeClaimed () {
        return userAchievementsToBeClaimed == null ? 0 : userAchievementsToBeClaimed.Count;
    }
}
