/*
 * Slot machine bonus chip range and golds required; absent keys stay null.
 */
using Newtonsoft.Json;

[System.Serializable]
public class UserSlotMachineBonusModel
{
  [JsonProperty("min_chips")]
  public long? minChips;

  [JsonProperty("max_chips")]
  public long? maxChips;

  [JsonProperty("golds_required")]
  public long? goldsRequired;
}
