/*
 * Builds a new payload for each call and hands it to PubSub, so no state is shared between
 * broadcasts. Both server methods publish an IAPServerPurchaseEvent on the same subscription, so
 * listeners tell the outcomes apart only by its type. Both snackbar methods publish a
 * SnackbarMessageModel of MESSAGE_SNACKBAR type on SNACKBAR.
 */
using UnityEngine;

/// <summary>
/// Broadcasts the server's answer to a purchase on IAP_PURCHASE_SERVER_EVENT, and the purchase
/// snackbars. A failure is also sent when a rewarded video fails, so screens waiting on a purchase
/// can recover.
/// </summary>
public class IAPUpdates
{
    public static void BroadcastServerPurchaseSuccess()
    {
        IAPServerPurchaseEvent iapServerPurchaseEvent = new IAPServerPurchaseEvent();
        // SUCCESS here and FAILURE below are the only difference between the two server
        // broadcasts.
        iapServerPurchaseEvent.type = IAPServerPurchaseEventType.SUCCESS;
        PubSub.Broadcast(PubSubSubscriptionsType.IAP_PURCHASE_SERVER_EVENT, iapServerPurchaseEvent);
    }

    public static void BroadcastServerPurchaseFailure()
    {
        IAPServerPurchaseEvent iapServerPurchaseEvent = new IAPServerPurchaseEvent();
        iapServerPurchaseEvent.type = IAPServerPurchaseEventType.FAILURE;
        PubSub.Broadcast(PubSubSubscriptionsType.IAP_PURCHASE_SERVER_EVENT, iapServerPurchaseEvent);
    }

    public static void BroadcastPurchaseSuccessSnackbarMessage()
    {
        SnackbarMessageModel snackbarMessageModel = new SnackbarMessageModel();
        snackbarMessageModel.type = SnackbarMessageType.MESSAGE_SNACKBAR;
        snackbarMessageModel.data = SnackbarMessages.purchaseSuccessFull;
        // Green marks success, and the failure snackbar below uses red with its own text.
        snackbarMessageModel.bgColor = SnackbarBackgroundColor.SNACKBAR_GREEN;
        PubSub.Broadcast(PubSubSubscriptionsType.SNACKBAR, snackbarMessageModel);
    }

    public static void BroadcastPurchaseFailureSnackbarMessage()
    {
        SnackbarMessageModel snackbarMessageModel = new SnackbarMessageModel();
        snackbarMessageModel.type = SnackbarMessageType.MESSAGE_SNACKBAR;
        snackbarMessageModel.data = SnackbarMessages.purchaseFailure;
        snackbarMessageModel.bgColor = SnackbarBackgroundColor.SNACKBAR_RED;
        PubSub.Broadcast(PubSubSubscriptionsType.SNACKBAR, snackbarMessageModel);
    }
}
