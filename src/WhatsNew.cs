/*
 * Holds the two request shapes used by the channel builders. An Event request names a topic, an
 * event and a payload, while a Join request names only a topic and a payload.
 */
using Newtonsoft.Json.Linq;
using System;

public class ChannelEventRequest
{
    public string topic;
    public string eventName;
    public JObject data;

    public ChannelEventRequest(string topic, String eventName, JObject data)
    {
        this.topic = topic;
        this.eventName = eventName;
        this.data = data;
    }
}

public class ChannelJoinRequest
{
    public string topic;
    public JObject data;

    public ChannelJoinRequest(string topic, JObject data)
    {
        this.topic = topic;
        this.data = data;
    }
}
