/*
 * Connect bonus amounts; a JSON key that is absent leaves its field null.
 */
using Newtonsoft.Json;

[System.Serializable]
public class FacebookConnectBonusModel
{
  [JsonProperty("golds")]
  public long? golds;

  [JsonProperty("chips")]
  public long? chips;
}
