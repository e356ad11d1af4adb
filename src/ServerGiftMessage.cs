/// <summary>
/// A gift message read from JSON: the gift ID and the optional sending and receiving chair indices.
/// </summary>
public class ServerGiftMessage
{

    [Newtonsoft.Json.JsonProperty("from_chair_index")]
    public int? fromChairIndex;

    [Newtonsoft.Json.JsonProperty("to_chair_index")]
    public int? toChairIndex;

    [Newtonsoft.Json.JsonProperty("gift_id")]
    public string giftId;
}
