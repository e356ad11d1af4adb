using System.Runtime.Serialization;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

//     "offerData": {
//         "id": "1",
//         "inGameTitle": "Facebook Bonus1",
//         "inGameOfferBehaviour": "IN_GAME_DIALOG",
//         "inGameOfferType": "IN_APP_PURCHASE",
//         "productID": "chipso1",
//         "orignalProductID": "chips1"
//         "inGameAssetType": "chip",
//         "inGameAssetAmount": "20000",
//         "inGameDiscountValue": 20
//     }

[System.Serializable]
public class InAppOfferModel
{
	/// <summary>
	/// Only productID and inGameOfferType are bound. The other keys in the sample payload above are
	/// ignored by the deserializer.
	/// </summary>
	[JsonProperty("productID")]
	public string productID;

	[JsonProperty("inGameOfferType")]
	public InAppOfferType inGameOfferType;

	/// <summary>
	/// An offer type that names no member of InAppOfferType (such as the sample's IN_APP_PURCHASE)
	/// is skipped, so the offer is still read and its type stays FREE.
	/// </summary>
	[OnError]
	internal void onError(StreamingContext context, ErrorContext errorContext)
	{
		errorContext.Handled = "inGameOfferType".Equals(errorContext.Member);
	}
}
