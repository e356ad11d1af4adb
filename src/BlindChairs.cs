/*
 * Deserializes the chair indexes of the dealer and both blinds; each stays null when its key is
 * absent.
 */
using Newtonsoft.Json;

public class BlindChairs
{
    [JsonProperty("dealer")]
    public int? dealer;

    [JsonProperty("small_blind")]
    public int? smallBlind;

    [JsonProperty("big_blind")]
    public int? bigBlind;
}
