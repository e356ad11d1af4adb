/*
 * Chat message from a chair; JSON gives chair_index and message.
 */
using Newtonsoft.Json;

public class ServerChat
{
    public int? myChairIndex;
    public int totalChairs;
    [JsonProperty("chair_index")]
    public int? fromChairIndex;
    [JsonProperty("message")]
    public string message;
}
