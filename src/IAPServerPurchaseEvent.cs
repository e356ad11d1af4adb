/*
 * Event object carrying only the kind of server-side purchase update.
 */
using UnityEngine;

public class IAPServerPurchaseEvent
{
    public IAPServerPurchaseEventType type;

    public IAPServerPurchaseEvent()
    {
    }
}
