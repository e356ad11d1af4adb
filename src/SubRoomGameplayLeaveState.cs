/*
 * Leave payload holding the vacated chair index, the next chair to act, whether the round changed,
 * the pot value and any showdown data.
 */
using System;
using Newtonsoft.Json;

[Serializable]
public class SubRoomGameplayLeaveState
{
    [JsonProperty("chair_index")]
    public int? chairIndex;

    [JsonProperty("current_chair")]
    public CurrentChair currentChair;

    [JsonProperty("has_round_changed")]
    public bool? hasRoundChanged;

    [JsonProperty("current_pot_value")]
    public long? currentPotValue;

    [JsonProperty("showdown_data")]
    public SubRoomGameplayShowdownState showdownData;
}
