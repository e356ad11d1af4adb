/*
 * Defines a JSON-mapped poker room record, an empty MonoBehaviour placeholder, and a helper that
 * returns an empty room map.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

[Serializable]
public class RoomModel
{
    [JsonProperty("room_id")]
    public string id;

    [JsonProperty("name")]
    public string name;

    /// <summary>
    /// The counts, buy-ins and blinds are nullable, so a key missing from the JSON leaves the field
    /// null rather than 0.
    /// </summary>
    [JsonProperty("current_players_count")]
    public long? currentPlayersCount;

    [JsonProperty("max_players_count")]
    public long? maxPlayersCount;

    [JsonProperty("max_buy_in")]
    public long? maxBuyIn;

    [JsonProperty("min_buy_in")]
    public long? minBuyIn;

    [JsonProperty("small_blind")]
    public long? smallBlind;

    [JsonProperty("big_blind")]
    public long? bigBlind;

    [JsonProperty("game_type")]
    public string gameType;

    /// <summary>
    /// This field has no JsonProperty attribute, so Json.NET matches it only by its own field name.
    /// </summary>
    public RoomType roomType;
}

public class RoomsModel : MonoBehaviour
{
    public RoomsModel()
    {
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}

public class RoomUpdates
{
    public RoomUpdates()
    {
    }

    /// <summary>
    /// Returns a new, empty dictionary on each call. It is keyed by string, matching the room id
    /// type.
    /// </summary>
    public static Dictionary<string, RoomModel> getInitialRooms()
    {
        Dictionary<string, RoomModel> initialRooms = new Dictionary<string, RoomModel>();
        
        return initialRooms;
    }
}
