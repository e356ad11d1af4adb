/*
 * Share bonus amounts plus the image URL read from 'share_img_url'; absent keys stay null.
 */
using System;
using Newtonsoft.Json;

[System.Serializable]
public class ShareBonusModel
{
  [JsonProperty("golds")]
  public long? golds;

  [JsonProperty("chips")]
  public long? chips;

  [JsonProperty("share_img_url")]
  public string shareImageURL;
}
