/*
 * JSON game with a name, rooms keyed by string, and a roomsRenderList of strings.
 */
using System;
using Newtonsoft.Json; 
using System.Collections.Generic;

[Serializable]
public class GameModel
{
    [JsonProperty("name")]
    public string name;

    [JsonProperty("rooms")]
    public Dictionary<string, RoomModel> rooms;

	public List<string> roomsRenderList;
}
