/*
 * Daily bonus amount and the seconds until it can be claimed; DailyBonusController lowers the
 * seconds in place.
 */
using System;
using Newtonsoft.Json;

[System.Serializable]
public class UserDailyBonusModel
{
  [JsonProperty("chips")]
  public long? chips;

  [JsonProperty("time_to_next_bonus_in_seconds")]
  public long? timeToNextBonusInSeconds;
}
