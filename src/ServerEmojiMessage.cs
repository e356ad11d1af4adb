/*
 * Emoji message from a chair; JSON gives chair_index and emoji_id.
 */
using Newtonsoft.Json;
public class ServerEmojiMessage
{
    public int? myChairIndex;
    public int totalChairs;
    [JsonProperty("chair_index")]
    public int? fromChairIndex;
    [JsonProperty("emoji_id")]
    public string emojiID;
}
