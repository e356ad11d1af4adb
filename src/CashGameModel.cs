/*
 * Deserialized game whose rooms are keyed by string. Each query filters the rooms to one table
 * speed, drops rooms without a minimum buy-in, sorts them by that buy-in, and reads its answer
 * from the result. Every public query rebuilds the list on each call and catches any exception,
 * returning 0 or null instead.
 */
using Newtonsoft.Json; 
using System.Collections.Generic;
using System.Linq;

public class CashGameModel {

    [JsonProperty("rooms")]
    public Dictionary<string, CashGameRoomModel> cashGamesRooms;

    [JsonProperty("name")]
    public string name;

    [JsonProperty("game_id")]
    public string id;

	/// <summary>
	/// Min throws on an empty list, so a speed with no priced rooms, or a null room map, gives 0.
	/// For example, Fast rooms at 100 and 500 give 100.
	/// </summary>
	public long minBuyInValue (bool fastSpeed)
	{
		try { 
			List<CashGameRoomModel> cashGameRoomsList = cashGamesRooms.Values.ToList ();

			List<CashGameRoomModel> filteredList = getFilteredRooms (cashGameRoomsList, fastSpeed);

			var result = filteredList.Min (o => o.minBuyIn.Value);

			return result;
			 
		} catch {
			return 0;
		}
	}

	/// <summary>
	/// Returns the largest minBuyIn among the filtered rooms, so the rooms above give 500.
	/// </summary>
	public long maxBuyInValue (bool fastSpeed)
	{
		try { 
			List<CashGameRoomModel> cashGameRoomsList = cashGamesRooms.Values.ToList ();

			List<CashGameRoomModel> filteredList = getFilteredRooms (cashGameRoomsList, fastSpeed);

			var result = filteredList.Max (o => o.minBuyIn.Value);

			return result;

		} catch {
			return 0;
		}
	}

	public int getTotalRooms(bool fastSpeed){
		
		try { 
			List<CashGameRoomModel> cashGameRoomsList = cashGamesRooms.Values.ToList ();

			List<CashGameRoomModel> filteredList = getFilteredRooms (cashGameRoomsList, fastSpeed);

			return filteredList.Count;
		} catch {
			return 0;
		}
	}

	/// <summary>
	/// The index is into the speed-filtered rooms sorted by ascending minimum buy-in. An index out
	/// of range returns null.
	/// </summary>
	public CashGameRoomModel roomAtIndex (int index, bool fastSpeed)
	{
		try { 
			List<CashGameRoomModel> cashGameRoomsList = cashGamesRooms.Values.ToList ();

			List<CashGameRoomModel> roomList = getFilteredRooms (cashGameRoomsList, fastSpeed);

			return roomList [index];

		} catch {

			return null;
		}
	}

	/// <summary>
	/// First throws on an empty list, and the catch turns that into null.
	/// </summary>
	public CashGameRoomModel firstRoom (bool fastSpeed)
	{
		try { 
			List<CashGameRoomModel> cashGameRoomsList = cashGamesRooms.Values.ToList ();


			List<CashGameRoomModel> roomList = getFilteredRooms (cashGameRoomsList, fastSpeed);

			var result = roomList.First ();

			return result;

		} catch {

			return null;
		}
	}

	List<CashGameRoomModel> getFilteredRooms(List<CashGameRoomModel> cashGameRoomsList, bool fastSpeed){
		
		// The comparison is exact and case-sensitive, so only the strings Fast and Normal match.
		string tableSpeed = fastSpeed ? "Fast" : "Normal";

	
		List<CashGameRoomModel> filteredList = cashGameRoomsList.FindAll (cashGameRoom =>
			cashGameRoom.minBuyIn.HasValue
			&& cashGameRoom.tableSpeed == tableSpeed).ToList ();


		// Sorting by minimum buy-in gives index 0 the cheapest room. firstRoom and
		// roomAtIndex rely on this order.
		List<CashGameRoomModel> roomList = filteredList.OrderBy (o => o.minBuyIn.Value).ToList ();


		return roomList;
	}

}
