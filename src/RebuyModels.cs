/*
 * Rebuy offer data read from JSON. shouldEnable has no JSON key and tells RebuyView whether to
 * show or hide the rebuy panel.
 */
using UnityEngine;

[System.Serializable]
public class RebuyModel
{
    [Newtonsoft.Json.JsonProperty("min_buy_in")] public long minByIn;
    [Newtonsoft.Json.JsonProperty("max_buy_in")] public long maxBuyIn;
    [Newtonsoft.Json.JsonProperty("user_chips")] public long userChips;
	public bool shouldEnable;
}

[System.Serializable]
public class RebuyDataModel
{
    [Newtonsoft.Json.JsonProperty("user_id")] public string userId;
    [Newtonsoft.Json.JsonProperty("data")] public RebuyModel rebuyData;
}
