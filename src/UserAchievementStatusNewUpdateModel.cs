using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>
/// The achievements whose progress changed, as user_achievements:status sends them.
/// </summary>
[System.Serializable]
public class UserAchievementStatusNewUpdateModel {
    [JsonProperty ("user_achievements_status")]
    public List<UserAchievementStatus> userAchievementsStatus;
}
