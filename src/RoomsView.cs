/*
 * Builds one Text item per room from the prefab under the container and keeps them in roomItems,
 * so the next render or clearRoomsView can destroy them. A cash room shows its name and small/big
 * blind, for example "Name 10/20"; a tournament shows its name and buy-in. Items follow the
 * dictionary's enumeration order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lists the rooms of one game: an item per room, showing its name and stakes. Rendering again
/// replaces the list.
/// </summary>
public class RoomsView : MonoBehaviour
{
    public Text roomItemPrefab;
    public Transform roomsContainer;

    private List<Text> roomItems = new List<Text>();

    public void RenderCashGameRooms(Dictionary<string, CashGameRoomModel> cashGameRooms)
    {
        clearRoomsView();
        foreach (CashGameRoomModel room in cashGameRooms.Values)
        {
            addRoomItem(room.name + " " + room.smallBlind + "/" + room.bigBlind);
        }
    }

    public void RenderTournamentGameRooms(Dictionary<string, TournamentRoomModel> tournamentRooms)
    {
        clearRoomsView();
        foreach (TournamentRoomModel room in tournamentRooms.Values)
        {
            addRoomItem(room.name + " " + room.buyIn);
        }
    }

    public void clearRoomsView()
    {
        foreach (Text roomItem in roomItems)
        {
            Destroy(roomItem.gameObject);
        }
        roomItems.Clear();
    }

    private void addRoomItem(string roomText)
    {
        Text roomItem = Instantiate(roomItemPrefab, roomsContainer);
        // Each copy is activated, whatever the prefab's own active state.
        roomItem.gameObject.SetActive(true);
        TextView.Render(roomItem, roomText);
        roomItems.Add(roomItem);
    }
}
