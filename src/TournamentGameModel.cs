/*
 * Describes a tournament game whose rooms arrive keyed by string, and answers queries about the
 * rooms of one table speed. Each query copies the dictionary values into a list and passes it to
 * getFilteredRooms, which keeps the rooms that have a buy-in and the requested speed and sorts
 * them by ascending buy-in. The query then reads the minimum, the maximum, the count, an index or
 * the first entry. Every query catches any exception and returns 0 or null, so a null room
 * dictionary, an empty filtered list and a bad index all end the same way.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Linq;

public class TournamentGameModel
{
    [JsonProperty("name")]
    public string name;

    [JsonProperty("rooms")]
    public Dictionary<string, TournamentRoomModel> tournamentRooms;

    [JsonProperty("game_id")]
    public string id;

    /// <summary>
    /// With fast rooms of 500 and 100 and a normal room of 200, true gives 100 and false gives 200;
    /// Min throws on an empty list, and the catch turns that into 0.
    /// </summary>
    public long minBuyInValue(bool fastSpeed)
    {
        try
        {
            List<TournamentRoomModel> tournamentRoomsList = tournamentRooms.Values.ToList();

            List<TournamentRoomModel> filteredRooms = getFilteredRooms(tournamentRoomsList, fastSpeed);

            long minBuyInValue = filteredRooms.Min(o => o.buyIn.Value);

            return minBuyInValue;
        }
        catch
        {
            return 0;
        }
    }

    /// <summary>
    /// Uses the same filter as minBuyInValue: fast rooms of 100 and 500 give 500, and no matching
    /// rooms gives 0.
    /// </summary>
    public long maxBuyInValue(bool fastSpeed)
    {
        try
        {
            List<TournamentRoomModel> tournamentRoomsList = tournamentRooms.Values.ToList();

            List<TournamentRoomModel> filteredRooms = getFilteredRooms(tournamentRoomsList, fastSpeed);

            long maxBuyInValue = filteredRooms.Max(o => o.buyIn.Value);

            return maxBuyInValue;
        }
        catch
        {
            return 0;
        }
    }

    /// <summary>
    /// Counts only matching rooms that have a buy-in, so a fast room with a null buy-in is left
    /// out; a null dictionary gives 0.
    /// </summary>
    public int getTotalRooms(bool fastSpeed)
    {
        try
        {
            List<TournamentRoomModel> tournamentRoomsList = tournamentRooms.Values.ToList();

            List<TournamentRoomModel> filteredRooms = getFilteredRooms(tournamentRoomsList, fastSpeed);

            int totalRooms = filteredRooms.Count;

            return totalRooms;
        }
        catch
        {
            return 0;
        }
    }

    /// <summary>
    /// The index is into the buy-in-sorted list. With buy-ins 100, 500 and 1000, index 1 gives the
    /// 500 room; an out-of-range index returns null.
    /// </summary>
    public TournamentRoomModel roomAtIndex(int index, bool fastSpeed)
    {
        try
        {
            // The order is rebuilt on every call, so an index points to the same room only while
            // the rooms and their buy-ins stay unchanged.
            List<TournamentRoomModel> tournamentRoomsList = tournamentRooms.Values.ToList();

            List<TournamentRoomModel> filteredRooms = getFilteredRooms(tournamentRoomsList, fastSpeed);

            return filteredRooms[index];
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Returns the lowest buy-in room of that speed, or null when none match, because First throws
    /// on an empty list.
    /// </summary>
    public TournamentRoomModel firstRoom(bool fastSpeed)
    {
        try
        {
            List<TournamentRoomModel> tournamentRoomsList = tournamentRooms.Values.ToList();

            List<TournamentRoomModel> filteredRooms = getFilteredRooms(tournamentRoomsList, fastSpeed);

            TournamentRoomModel firstRoomModel = filteredRooms.First();

            return firstRoomModel;
        }
        catch
        {
            return null;
        }
    }

    List<TournamentRoomModel> getFilteredRooms(List<TournamentRoomModel> tournamentRoomsList, bool fastSpeed)
    {
        // Matching is exact and case-sensitive, so only "Fast" or "Normal" in table_speed can
        // pass; a room with any other value appears under neither speed.
        string tableSpeed = fastSpeed ? "Fast" : "Normal";

        // Rooms with a null buy-in are dropped here, which lets OrderBy and the callers read
        // buyIn.Value without a null check. OrderBy is stable, so rooms with equal buy-ins keep
        // the dictionary's enumeration order.
        List<TournamentRoomModel> filteredRooms = tournamentRoomsList.FindAll(tournamentRoom => (tournamentRoom.buyIn != null && tournamentRoom.tableSpeed == tableSpeed))
        .ToList()
        .OrderBy(o => o.buyIn.Value)
        .ToList();

        return filteredRooms;
    }
}

/// <summary>
/// One tournament room; its buyIn and tableSpeed decide whether, and where, it appears in
/// TournamentGameModel's queries.
/// </summary>
public class TournamentRoomModel
{
    [JsonProperty("sub_room_id")]
    public string subRoomId;

    [JsonProperty("room_id")]
    public string roomId;

    [JsonProperty("name")]
    public string name;

    [JsonProperty("min_players_count")]
    public long? minPlayersCount;

    [JsonProperty("max_players_count")]
    public long? maxPlayersCount;

    [JsonProperty("golds_required")]
    public long? goldsRequired;

    [JsonProperty("buy_in")]
    public long? buyIn;

    [JsonProperty("small_blind")]
    public long? smallBlind;

    [JsonProperty("big_blind")]
    public long? bigBlind;

    /// <summary>
    /// Lists of plain longs, unlike the nullable single-value fields.
    /// </summary>
    [JsonProperty("winning_golds")]
    public List<long> winnersGolds;

    [JsonProperty("winning_values")]
    public List<long> winnersValues;

    [JsonProperty("winners_count")]
    public long? winnersCount;

    [JsonProperty("timeout_in_seconds")]
    public long? timeoutInSeconds;

    [JsonProperty("table_speed")]
    public string tableSpeed;

    [JsonProperty("total_win_amount")]
    public long? totalWinAmount;
}

/// <summary>
/// Top-level tournaments payload: games keyed by string, each one a TournamentGameModel.
/// </summary>
[System.Serializable]
public class TournamentsModel
{
    [JsonProperty("games")]
    public Dictionary<string, TournamentGameModel> tournamentGames;
}
