/*
 * Callback signature taking a topic string and a Json.NET JObject payload.
 */
using Newtonsoft.Json.Linq;

public delegate void ChannelConnectedDelegate(string topic, JObject data);
