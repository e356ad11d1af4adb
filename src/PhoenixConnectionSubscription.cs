/// <summary>
/// Tracks Phoenix connection handlers as one combined delegate: each Subscribe adds to the
/// invocation list, each Unsubscribe removes one matching entry, and Broadcast passes the model to
/// every entry in order, or does nothing when the list is empty.
/// </summary>
public class PhoenixConnectionSubscription : Subscriber<PhoenixConnectionDelegate, PhoenixConnectionModel>
{
    private PhoenixConnectionDelegate phoenixConnectionDelegates;
    public void Subscribe(PhoenixConnectionDelegate phoenixConnectionDelegate)
    {
        phoenixConnectionDelegates += phoenixConnectionDelegate;
    }

    public void Unsubscribe(PhoenixConnectionDelegate phoenixConnectionDelegate)
    {
        phoenixConnectionDelegates -= phoenixConnectionDelegate;
    }

    public void Broadcast(PhoenixConnectionModel phoenixConnectionModel)
    {
        if(phoenixConnectionDelegates != null)
        {
            phoenixConnectionDelegates(phoenixConnectionModel);
        }
    }
}
