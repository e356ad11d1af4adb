/*
 * Body of a claim-update reply; BonusUpdates.updateClaimBonus reads only its 'welcome_bonus'
 * section.
 */
using Newtonsoft.Json;

[System.Serializable]
public class UpdateClaimBonusModel
{
  [JsonProperty("welcome_bonus")]
  public UpdateClaimWelcomeBonusModel updateClaimWelcomeBonusModel;
}
