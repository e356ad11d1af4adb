/*
 * Bundles a client event type with an untyped data object, both set by the constructor.
 */
using UnityEngine;

public class ClientChannelEvent
{
    public ClientChannelEventType eventType;
    public object data;

    public ClientChannelEvent(ClientChannelEventType eventType, object data)
    {
        this.eventType = eventType;
        this.data = data;
    }
}
