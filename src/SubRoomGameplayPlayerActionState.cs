/*
 * Action payloads. PlayerActionChair carries one chair's index, chips, last action and round
 * contributions, and the blind-bet payloads use it for the blind chair.
 * SubRoomGameplayPlayerActionState adds the action taken, the next chair to act, the pot value and
 * whether the round changed.
 */
using System;
using Newtonsoft.Json;

[Serializable]
public class PlayerActionChair
{
    [JsonProperty("round_contribution")]
    public long? roundContribution;

    [JsonProperty("last_round_contribution")]
    public long? lastRoundContribution;

    [JsonProperty("last_action")]
    public string lastAction;

    /// <summary>
    /// Read from the JSON key "index"; the big-blind handler uses it to choose which chair to
    /// update.
    /// </summary>
    [JsonProperty("index")]
    public int? chairIndex;

    [JsonProperty("current_chips")]
    public long? currentChips;
}

[Serializable]
public class SubRoomGameplayPlayerActionState
{
    [JsonProperty("last_action")]
    public string action;

    [JsonProperty("current_chair")]
    public CurrentChair currentChair;

    [JsonProperty("current_pot_value")]
    public long? currentPotValue;

    [JsonProperty("last_chair")]
    public PlayerActionChair chair;

    [JsonProperty("has_round_changed")]
    public bool? hasRoundChanged;
}
