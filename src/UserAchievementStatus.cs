using Newtonsoft.Json;

/// <summary>
/// Progress of one achievement: status is "NOT_COMPLETED" until presentPoints reach totalPoints.
/// </summary>
[System.Serializable]
public class UserAchievementStatus {
    [JsonProperty ("uid")]
    public string uid;

    [JsonProperty ("status")]
    public string status;

    [JsonProperty ("present_points")]
    public long? presentPoints;

    [JsonProperty ("total_points")]
    public long? totalPoints;
}
