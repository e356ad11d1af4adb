/*
 * Join payload holding the chair that was taken and its index.
 */
using System;
using Newtonsoft.Json;

[Serializable]
public class SubRoomGameplayJoinState
{
    [JsonProperty("chair_info")]
    public Chair chair;

    [JsonProperty("chair_index")]
    public int? chairIndex;
}
