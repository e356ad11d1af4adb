/*
 * Store receipt wrapper whose Payload holds a further JSON string, which IAPPurchaseSuccessMAModel
 * parses separately.
 */
using Newtonsoft.Json;
using UnityEngine;

public class IAPReceipt {

    public IAPReceipt()
    {

    }

    [JsonProperty("Store")]
    public string Store;

    [JsonProperty("TransactionID")]
    public string TransactionID;

    [JsonProperty("Payload")]
    public string Payload;
}
