/// <summary>
/// A gift sent between seats: the gift ID and image URL, plus optional target and sender chair
/// indices. totalChairs and myChairIndex have no JsonProperty, so they bind only under their own
/// names.
/// </summary>
public class GiftRecievedMessage
{
   
    [Newtonsoft.Json.JsonProperty("gift_id")]
    public string giftId;

    [Newtonsoft.Json.JsonProperty("img_url")]
    public string giftURL;

    [Newtonsoft.Json.JsonProperty("to_chair_index")]
    public int? giftChairIndex;

    [Newtonsoft.Json.JsonProperty("from_chair_index")]
    public int? fromChairIndex;

    public int totalChairs;
    public int? myChairIndex;
}
