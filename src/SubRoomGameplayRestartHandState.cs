/*
 * Restart-hand payload holding the new game status and the full chair list.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

[Serializable]
public class SubRoomGameplayRestartHandState
{
    [JsonProperty("game_status")]
    public string gameStatus;

    [JsonProperty("chairs")]
    public List<Chair> chairs;
}
