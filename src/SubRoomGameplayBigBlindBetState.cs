/*
 * Big-blind payload holding the blind chair's bet figures and the pot value after the bet.
 */
using Newtonsoft.Json;

public class SubRoomGameplayBigBlindBetState
{
    [JsonProperty("big_blind_chair")]
    public PlayerActionChair chair;

    [JsonProperty("current_pot_value")]
    public long? currentPotValue;
}
