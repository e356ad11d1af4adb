/// <summary>
/// Keeps a multicast delegate of handlers for client channel events: Subscribe adds a handler,
/// Unsubscribe removes one, and Broadcast calls every subscribed handler in turn with the event,
/// doing nothing while none are subscribed.
/// </summary>
public class ClientChannelEventSubscription : Subscriber<ClientChannelEventDelegate, ClientChannelEvent>  {
    private ClientChannelEventDelegate clientChannelEventDelegates;
    public ClientChannelEventSubscription() {}


    public void Subscribe (ClientChannelEventDelegate clientChannelEventDelegate) {
        this.clientChannelEventDelegates += clientChannelEventDelegate;
    }

    public void Unsubscribe (ClientChannelEventDelegate clientChannelEventDelegate) {
        this.clientChannelEventDelegates -= clientChannelEventDelegate;
    }


    public void Broadcast (ClientChannelEvent clientChannelEvent) {
        if(clientChannelEventDelegates!=null) {
            clientChannelEventDelegates(clientChannelEvent);
        }
    }

}
