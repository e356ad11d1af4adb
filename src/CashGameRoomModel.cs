/*
 * JSON room entry whose numeric fields are nullable, so absent or null values stay null rather
 * than zero.
 */
using Newtonsoft.Json; 

public class CashGameRoomModel
{
    [JsonProperty("small_blind")]
    public long? smallBlind;

    [JsonProperty("big_blind")]
    public long? bigBlind;

    [JsonProperty("room_id")]
    public string roomId;

    [JsonProperty("name")]
    public string name;

    [JsonProperty("max_players_count")]
    public long? maxPlayersCount;

    [JsonProperty("max_buy_in")]
    public long? maxBuyIn;

    /// <summary>
    /// CashGameModel skips any room where this is null.
    /// </summary>
    [JsonProperty("min_buy_in")]
    public long? minBuyIn;

	[JsonProperty("table_speed")]
	public string tableSpeed;

	[JsonProperty("sub_room_id")]
	public string subRoomId;
}
