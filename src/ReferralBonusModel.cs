/*
 * Referral bonus amounts; absent JSON keys leave golds or chips null.
 */
using Newtonsoft.Json;

[System.Serializable]
public class ReferralBonusModel
{
  [JsonProperty("golds")]
  public long? golds;

  [JsonProperty("chips")]
  public long? chips;
}
