/*
 * Callback signature taking a topic string and its accompanying JObject data.
 */
using Newtonsoft.Json.Linq;

public delegate void ChannelTimeoutDelegate(string topic, JObject data);
