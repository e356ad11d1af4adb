/*
 * Welcome bonus eligibility from a claim update; a missing key reads as false.
 */
using Newtonsoft.Json;

[System.Serializable]
public class UpdateClaimWelcomeBonusModel
{
  [JsonProperty("eligible")]
  public bool isEligible;
}
