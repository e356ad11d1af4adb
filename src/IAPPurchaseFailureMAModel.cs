/*
 * Builds the analytics GameEvent for a failed purchase, tagged as a PURCHASE on the GOOGLE server
 * and carrying the given reason.
 */
using DeltaDNA;
using Newtonsoft.Json;
using UnityEngine;

public class IAPPurchaseFailureMAModel
{

    public GameEvent gameEvent;

    /// <summary>
    /// iapModel must not be null, because its fields are read directly.
    /// </summary>
    public IAPPurchaseFailureMAModel(IAPModel iapModel, string failureReason)
    {
        gameEvent = new GameEvent("transactionFailure");

        gameEvent.AddParam("transactionFailureReason", failureReason);
        gameEvent.AddParam("transactionType", "PURCHASE");
        gameEvent.AddParam("transactionServer", "GOOGLE");

        // The name and the product id are each added only when non-empty; otherwise the event
        // leaves those keys out.
        if (!string.IsNullOrEmpty(iapModel.iapName))
        {
            gameEvent.AddParam("transactionName", iapModel.iapName);
        }

        if (!string.IsNullOrEmpty(iapModel.uid))
        {
            gameEvent.AddParam("productID", iapModel.uid);
        }
    }
}
