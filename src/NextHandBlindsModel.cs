/*
 * Deserializes the nullable small and big blind amounts for the next hand.
 */
using Newtonsoft.Json;

[System.Serializable]
public class NextHandBlindsModel
{
    [JsonProperty("small_blind")]
    public long? smallBlind;

    [JsonProperty("big_blind")]
    public long? bigBlind;
}
