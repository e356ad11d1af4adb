/*
 * Describes one purchasable item as the server sends it. Numeric fields are nullable, so values
 * absent from the JSON stay null, and the localized price and currency sit alongside them.
 */
using Newtonsoft.Json;

[System.Serializable]
public class IAPModel {

    public IAPModel () {

	}

	[JsonProperty("uid")]
	public string uid;

	[JsonProperty("type")]
	public string type;

	[JsonProperty("tier")]
	public string tier;

	[JsonProperty("tags")]
	public string tags;

	[JsonProperty("regular_price")]
	public float? regularPrice;

	[JsonProperty("price")]
    public float? price;

    [JsonProperty("platform")]
	public string platform;

    [JsonProperty("id")]
	public long? id;

	[JsonProperty("gold_coins")]
	public long? goldCoins;

	[JsonProperty("iap_name")]
	public string iapName;

	[JsonProperty("display_name")]
	public string displayName;

	[JsonProperty("currency")]
	public string currency;

	/// <summary>
	/// IAPsModel sorts and filters by this value and drops items where it is null.
	/// </summary>
	[JsonProperty("chips")]
	public long? chips;

	[JsonProperty("applied_discount_perc")]
	public float? appliedDiscountPerc;

    [JsonProperty("subscription_type")]
    public string subscriptionType;

    /// <summary>
    /// These carry no JsonProperty. On iPhone and Android, IAPPurchaseSuccessMAModel prefers
    /// localizedPrice over price whenever localizedPrice has a value.
    /// </summary>
    public string localizedCurrency;
    public float? localizedPrice;

    [JsonProperty("is_selected")]
    public bool isselected;
}
