/// <summary>
/// Dispatches each server channel event to all handlers combined in one delegate field, in
/// subscription order; with no handlers Broadcast does nothing, and removing a handler that was
/// never added leaves the list unchanged.
/// </summary>
public class ServerChannelEventSubscription : Subscriber<ServerChannelEventDelegate, ServerChannelEvent>
{
    private ServerChannelEventDelegate serverChannelEventDelegates;
    public void Subscribe(ServerChannelEventDelegate serverChannelEventDelegate)
    {
        serverChannelEventDelegates += serverChannelEventDelegate;
    }

    public void Unsubscribe(ServerChannelEventDelegate serverChannelEventDelegate)
    {
        serverChannelEventDelegates -= serverChannelEventDelegate;
    }

    public void Broadcast(ServerChannelEvent serverChannelEvent)
    {
        if(serverChannelEventDelegates != null)
        {
            serverChannelEventDelegates(serverChannelEvent);
        }
    }
}
