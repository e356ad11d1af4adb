/*
 * Welcome bonus amounts and eligibility; updateClaimBonus overwrites eligible from claim replies.
 */
using Newtonsoft.Json;

[System.Serializable]
public class WelcomeBonusModel
{
  [JsonProperty("golds")]
  public long? golds;

  [JsonProperty("chips")]
  public long? chips;

  [JsonProperty("eligible")]
  public bool eligible;
}
