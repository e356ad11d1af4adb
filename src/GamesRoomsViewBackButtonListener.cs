/*
 * Back button handler that broadcasts a ROOMSBACKCLICKED lobby item click with no data, leaving
 * the reaction to LOBBY_ITEM_CLICK subscribers.
 */
using UnityEngine;

public class GamesRoomsViewBackButtonListener : MonoBehaviour
{

	public void onBackClicked()
	{
		LobbyViewItemClickModel lobbyItemClickModel = new LobbyViewItemClickModel();
		lobbyItemClickModel.type = LobbyViewItemClickType.ROOMSBACKCLICKED;
		PubSub.Broadcast(PubSubSubscriptionsType.LOBBY_ITEM_CLICK, lobbyItemClickModel);
	}
}
