/*
 * Carries a server event's mapped type, its raw event name and its untyped data, each set by the
 * constructor.
 */
using UnityEngine;
using System;

public class ServerChannelEvent
{
    public ServerChannelEventType eventType;
    public string eventName;
    public System.Object data;
    public ServerChannelEvent(ServerChannelEventType eventType, string eventName, System.Object data)
    {
        this.eventType = eventType;
        this.eventName = eventName;
        this.data = data;
    }
}
