/*
 * Round-change payloads. SubRoomGameplayRoundChangeState names the round now being played and its
 * community cards. SubRoomActionGameplayRoundChangeState wraps that with the round-changed flag,
 * the pot value and the next chair to act.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

[Serializable]
public class SubRoomGameplayRoundChangeState
{
    [JsonProperty("current_round")]
    public string currentRound;

    [JsonProperty("community_cards")]
    public List<string> communityCards;
}

[Serializable]
public class SubRoomActionGameplayRoundChangeState
{
    [JsonProperty("next_round")]
    public SubRoomGameplayRoundChangeState nextRound;

    [JsonProperty("has_round_changed")]
    public bool? hasRoundChanged;

    [JsonProperty("current_pot_value")]
    public long? currentPotValue;

    [JsonProperty("current_chair")]
    public CurrentChair currentChair;
}
