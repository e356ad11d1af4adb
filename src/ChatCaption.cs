/*
 * One chat caption, bound from the JSON keys id and caption.
 */
using Newtonsoft.Json;

[System.Serializable]
public class ChatCaption
{
    [JsonProperty("id")]
    public string id;
    [JsonProperty("caption")]
    public string caption;

}
