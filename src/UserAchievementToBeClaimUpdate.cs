using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>
/// The achievements waiting to be claimed, as user_achievements:claim sends them.
/// </summary>
[System.Serializable]
public class UserAchievementToBeClaimUpdate {
    [JsonProperty ("user_achievements_to_claim")]
    public List<UserAchievementToBeClaimed> userAchievementsToClaim;
}
