/*
 * Start-hand payload holding the next hand's blinds, the game status, all chairs and which chairs
 * post the blinds.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

[Serializable]
public class SubRoomGameplayStartHandState
{
    [JsonProperty("next_hand_blinds")]
    public NextHandBlindsModel nextHandBlinds;

    [JsonProperty("game_status")]
    public string gameStatus;

    [JsonProperty("chairs")]
    public List<Chair> chairs;

    [JsonProperty("blind_chairs")]
    public BlindChairs blindChairs;
}
