/*
 * Carries a channel reply as its topic, event name and JSON data, each set by the constructor.
 */
using Newtonsoft.Json.Linq;
using UnityEngine;

public class ChannelResponse
{
    public string topic;
    public string eventName;
    public JObject data;
    public ChannelResponse(string topic, string eventName, JObject data)
    {
        this.topic = topic;
        this.eventName = eventName;
        this.data = data;
    }
}
