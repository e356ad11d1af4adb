/*
 * Reads bonus_golds and bonus_chips into nullable longs; each stays null when absent.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

[System.Serializable]
public class RedeemBonusModel
{
	[JsonProperty( "bonus_golds" )]
	public long? golds;

	[JsonProperty( "bonus_chips" )]
	public long? chips;


}
