/*
 * Showdown payload holding the winners, the chairs at showdown and the community cards.
 * SubRoomGameplayShowdownData wraps it under a "showdown_data" key.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

public class SubRoomGameplayShowdownState
{
    [JsonProperty("winners_list")]
    public List<WinnerChairModel> winners;

    [JsonProperty("chairs")]
    public List<Chair> chairs;

    [JsonProperty("community_cards")]
    public List<string> communityCards;
}

public class SubRoomGameplayShowdownData
{
    [JsonProperty("showdown_data")]
    public SubRoomGameplayShowdownState showdownData;
}
