/*
 * Fortune wheel bonus settings: the list of possible prize values, a chip range and the golds
 * required. Absent keys leave fields null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

[System.Serializable]
public class UserFortuneWheelBonusModel
{
    [JsonProperty("possible_values")]
    public List<long> possibleValues;

    [JsonProperty("min_chips")]
    public long? minChips;

    [JsonProperty("max_chips")]
    public long? maxChips;

    [JsonProperty("golds_required")]
    public long? goldsRequired;
}
