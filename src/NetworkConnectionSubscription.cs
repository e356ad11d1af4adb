/// <summary>
/// Fans network connection models out to registered handlers through a single multicast delegate;
/// the null check lets Broadcast run with no listeners, and since += keeps duplicates, a handler
/// subscribed twice is called twice and needs two Unsubscribe calls.
/// </summary>
public class NetworkConnectionSubscription : Subscriber<NetworkConnectionDelegate, NetworkConnectionModel>
{
    private NetworkConnectionDelegate networkConnectionDelegates;
    public void Subscribe(NetworkConnectionDelegate networkConnectionDelegate)
    {
        networkConnectionDelegates += networkConnectionDelegate;
    }

    public void Unsubscribe(NetworkConnectionDelegate networkConnectionDelegate)
    {
        networkConnectionDelegates -= networkConnectionDelegate;
    }

    public void Broadcast(NetworkConnectionModel networkConnectionModel)
    {
        if(networkConnectionDelegates != null)
        {
            networkConnectionDelegates(networkConnectionModel);
        }
    }
}
