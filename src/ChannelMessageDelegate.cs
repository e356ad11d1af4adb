/*
 * Callback signature taking a topic, an event name and a JObject payload.
 */
using Newtonsoft.Json.Linq;

public delegate void ChannelMessageDelegate(string topic, string eventName, JObject data);
