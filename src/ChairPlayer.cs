/*
 * Deserializes the player in a chair: identity, picture, chip stack, this and last round's
 * contributions, last action, hole cards, hand type and level.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

[System.Serializable]
public class ChairPlayer
{
    [JsonProperty("id")]
    public string userId;

    [JsonProperty("alias_name")]
    public string aliasName;

    [JsonProperty("profile_pic_url")]
    public string profilePicURL;

    /// <summary>
    /// Nullable like the other numbers here, so a missing key leaves null rather than 0.
    /// </summary>
    [JsonProperty("chips")]
    public long? chips;

    [JsonProperty("round_contribution")]
    public long? roundContribution;

    [JsonProperty("last_round_contribution")]
    public long? lastRoundContribution;

    [JsonProperty("last_action")]
    public string lastAction;

    [JsonProperty("hole_cards")]
    public List<string> holeCards;

    [JsonProperty("cards_type")]
    public string cardsType;

    [JsonProperty("current_level")]
    public long? currentLevel;
}
