/*
 * Amounts for the referred user's bonus; missing keys stay null.
 */
using System;
using Newtonsoft.Json;

[System.Serializable]
public class ReferredBonusModel
{
  [JsonProperty("golds")]
  public long? golds;

  [JsonProperty("chips")]
  public long? chips;
}
