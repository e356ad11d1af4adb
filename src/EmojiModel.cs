/*
 * Emoji data: name, img and id map to JSON keys; the sprite and isDownloaded carry none.
 */
using Newtonsoft.Json;
using UnityEngine;

[System.Serializable]
public class EmojiModel
{
    [JsonProperty("name")]
    public string emojiName;
    [JsonProperty("img")]
    public string emojiURL;
    [JsonProperty("id")]
    public string emojiId;
    public Sprite emojiSprite;
    public bool isDownloaded;



}
