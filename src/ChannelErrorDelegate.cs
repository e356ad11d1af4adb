/*
 * Callback signature taking a topic string together with a JObject of data.
 */
using Newtonsoft.Json.Linq;

public delegate void ChannelErrorDelegate(string topic, JObject data);
