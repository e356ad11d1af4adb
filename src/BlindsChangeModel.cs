/*
 * Deserializes a blinds change message whose "blinds" object carries the new small and big blind
 * amounts, each nullable.
 */
using Newtonsoft.Json;

[System.Serializable]
public class BlindsChangeModel
{
    [JsonProperty("blinds")]
    public BlindsModel blindsModel;
}

[System.Serializable]
public class BlindsModel
{
    [JsonProperty("small_blind")]
    public long? smallBlind;

    [JsonProperty("big_blind")]
    public long? bigBlind;
}
