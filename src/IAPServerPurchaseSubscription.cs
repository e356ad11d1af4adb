/*
 * Keeps the multicast delegate of server purchase listeners and calls each one on Broadcast.
 */
using UnityEngine;

public class IAPServerPurchaseSubscription : Subscriber<IAPServerPurchaseDelegate, IAPServerPurchaseEvent>
{
    private IAPServerPurchaseDelegate iapServerPurchaseDelegates;

    public void Subscribe(IAPServerPurchaseDelegate callback)
    {
        // Adding the same callback twice registers it twice, so it then fires twice per broadcast
        // until it is removed twice.
        iapServerPurchaseDelegates += callback;
    }

    public void Unsubscribe(IAPServerPurchaseDelegate callback)
    {
        iapServerPurchaseDelegates -= callback;
    }

    public void Broadcast(IAPServerPurchaseEvent data)
    {
        // Removing the last delegate leaves this null, so the check avoids invoking a null
        // delegate.
        if (iapServerPurchaseDelegates != null)
        {
            iapServerPurchaseDelegates(data);
        }
    }
}
