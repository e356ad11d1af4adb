/*
 * Turns a purchase success or failure into an IAPResult and publishes it on the IAP_RESULT PubSub
 * topic.
 */
using UnityEngine;

public class IAPResultBroadcaster
{

    public IAPResultBroadcaster()
    {
    }

    public static void BroadcastPurchaseSuccess(IAPModel product, string transactionID, string receipt)
    {
        // A success always carries the fixed "Purchase Success" message and the
        // IAP_Purchase_Success type.
        IAPResult iapResult = new IAPResult(product, transactionID, receipt, "Purchase Success", IAPResultType.IAP_Purchase_Success);
        BroadcastData(iapResult);
    }

    public static void BroadcastPurchaseFailed(IAPModel product, string error, IAPResultType resultType)
    {
        // A failure carries no transaction or receipt, and the caller chooses the failure type.
        IAPResult iapResult = new IAPResult(product, null, null, error, resultType);
        BroadcastData(iapResult);
    }

    private static void BroadcastData(IAPResult result)
    {
        PubSub.Broadcast(PubSubSubscriptionsType.IAP_RESULT, result);
    }
}
