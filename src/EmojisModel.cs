/*
 * Holds the emoji list bound from the JSON key emojis.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

[System.Serializable]
public class EmojisModel
{
    [JsonProperty("emojis")]
    public List<EmojiModel> emojis;
}
