/*
 * Asks TableUpdates to exit to the lobby, and does nothing if no instance exists.
 */
using UnityEngine;

public class NotEnoughChipsToJoinRoomExitToLobby : MonoBehaviour {
    public void onExitToLobbyClicked() {
        if (TableUpdates.instance != null)
            TableUpdates.instance.exitToLobby();
    }
}
