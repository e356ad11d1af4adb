/*
 * Pairs a channel topic with a JSON payload for leaving that channel; both fields stay public.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class ChannelLeaveRequest
{
    public string topic;
    public JObject data;

    public ChannelLeaveRequest(string topic, JObject data)
    {
        this.topic = topic;
        this.data = data;
    }
}
