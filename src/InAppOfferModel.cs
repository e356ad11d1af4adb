using UnityEngine;
using Newtonsoft.Json;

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
}
