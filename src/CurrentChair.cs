/*
 * Deserializes the chair whose turn it is: its index, seconds already elapsed, the actions it may
 * take and the request id of that turn.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

[System.Serializable]
public class CurrentChair
{
    [JsonProperty("index")]
    public int? index;

    [JsonProperty("action_time_elapsed")]
    public float? actionTimeElapsed;

    [JsonProperty("possible_actions")]
    public List<PossibleAction> possibleActions;

    [JsonProperty("action_request_id")]
    public string actionRequestId;
}
