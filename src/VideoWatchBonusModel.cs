/*
 * Video watch bonus amounts; missing JSON keys leave fields null.
 */
using Newtonsoft.Json;

[System.Serializable]
public class VideoWatchBonusModel
{
  [JsonProperty("golds")]
  public long? golds;

  [JsonProperty("chips")]
  public long? chips;
}
