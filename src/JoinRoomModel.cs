/*
 * Room details read from JSON, here describing the room a friend is playing in: room and sub-room
 * IDs, player and buy-in limits, game type, table speed and golds required. Nullable numbers stay
 * null when absent.
 */
using Newtonsoft.Json;
using System;

[Serializable]
public class JoinRoomModel
{
    [JsonProperty("room_id")]
    public string id;

    [JsonProperty("sub_room_id")]
    public string subRoomId;

    [JsonProperty("max_players_count")]
    public long? maxPlayersCount;

    [JsonProperty("max_buy_in")]
    public long? maxBuyIn;

    [JsonProperty("min_buy_in")]
    public long? minBuyIn;

    [JsonProperty("game_type")]
    public string gameType;

    [JsonProperty("table_speed")]
    public string tableSpeed;

    [JsonProperty("golds_required")]
    public long? goldsRequired;
}
