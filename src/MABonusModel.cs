/*
 * Reads a bonus from JSON as a type string and nullable chip and gold amounts that stay null when
 * the JSON leaves them out, with bonus type codes beside it.
 */
using UnityEngine;
using Newtonsoft.Json;

//     "bonus": {
//         "freeChips" : 100000,
//         "freeGolds" : 500,
//     }

[System.Serializable]
public class MABonusModel
{
	[JsonProperty ("inGameBonusType")]
	public string inGameBonusType;

	[JsonProperty ("freeChips")]
	public long? freeChips;

	[JsonProperty ("freeGolds")]
	public long? freeGolds;
}

public class MarketingAutomationBonusType
{
	public const string socialBonus = "SOCIAL_BONUS";
	public const string notificationBonus = "NOTIFICATION_BONUS";

}
