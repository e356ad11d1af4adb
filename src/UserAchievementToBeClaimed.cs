using Newtonsoft.Json;

/// <summary>
/// An unlocked achievement whose reward the player has not claimed yet.
/// </summary>
[System.Serializable]
public class UserAchievementToBeClaimed {
    [JsonProperty ("uid")]
    public string uid;
}
