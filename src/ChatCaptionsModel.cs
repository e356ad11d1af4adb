/*
 * Holds the caption list bound from the JSON key chat_captions.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

[System.Serializable]
public class ChatCaptionsModel
{
    [JsonProperty("chat_captions")]
    public List<ChatCaption> chatCaptions;
}
