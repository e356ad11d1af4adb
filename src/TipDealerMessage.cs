/*
 * Describes a tip event. The JSON-mapped fields give the tipping chair, the chip amount and the
 * alias. myChairIndex and totalChairs feed the seat reordering.
 */
using Newtonsoft.Json;

public class TipDealerMessage {
    public int? myChairIndex;

    public int totalChairs;

    [JsonProperty("chair_index")]
    public int? fromChairIndex;

    [JsonProperty("chips")]
    public long? chips;

    [JsonProperty("alias")]
    public string fromUserAlias;

}
