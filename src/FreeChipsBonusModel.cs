/*
 * Reply data for a free chips offer code. A missing eligibility key reads as false, and missing
 * amounts read as null.
 */
using Newtonsoft.Json;

public class FreeChipsBonusModel
{
  [JsonProperty("is_eligible_for_offer")]
  public bool isEligibleForOffer;

  [JsonProperty("offer_code")]
  public string offerCode;

  [JsonProperty("golds")]
  public long? golds;

  [JsonProperty("chips")]
  public long? chips;
}
