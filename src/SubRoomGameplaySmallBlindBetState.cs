/*
 * Small-blind payload holding the blind chair's bet figures and the pot value after the bet.
 */
using System;
using Newtonsoft.Json;

[Serializable]
public class SubRoomGameplaySmallBlindBetState
{
    [JsonProperty("small_blind_chair")]
    public PlayerActionChair chair;

    [JsonProperty("current_pot_value")]
    public long? currentPotValue;
}
