/*
 * Shows an invite-friend button only for cash-game rooms and wires it to open the gameplay friends
 * list popup. On iPhone and Android, a click builds a SelectedRoomModel from the room ids plus the
 * current minimum buy-in and maximum players. On other platforms, the popup is shown with a null
 * model.
 */
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;

public class InviteFriendListener : MonoBehaviour {

    [SerializeField] public Button inviteFriendButton;

    public void setListener (string roomId, string subRoomId, SelectedRoomType roomType, bool isChairEmpty) {
        // Listeners are cleared first so repeated setListener calls do not stack click handlers.
        inviteFriendButton.onClick.RemoveAllListeners ();
        if (roomType == SelectedRoomType.CASH_GAME) {
            gameObject.SetActive (true);
            inviteFriendButton.onClick.RemoveAllListeners ();
            // The lambda captures the room values passed at setup time, not values read at click
            // time.
            inviteFriendButton.onClick.AddListener (() => onInviteFriendClicked (roomId, subRoomId, roomType));
        } else {
            gameObject.SetActive (false);
        }

    }

    private void onInviteFriendClicked (string roomId, string subRoomId, SelectedRoomType roomType) {
        EffectsUpdates.BroadcastButtonClickSound();
        SelectedRoomModel selectedRoomModel;
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {

            // Both values are read at click time, so they reflect the room selection current when
            // the button is pressed.
            var minBuyIn = TableSelectedRoomUpdates.getMinBuyIn ();
            var maxPlayersInRoom = TableSelectedRoomUpdates.getMaxPlayersInRoom ();
            
            if (roomType == SelectedRoomType.CASH_GAME) {
                selectedRoomModel = new SelectedRoomModel (roomId, subRoomId, maxPlayersInRoom, minBuyIn, SelectedRoomType.CASH_GAME);
            } else {
                selectedRoomModel = null;
            }

        } else {
            selectedRoomModel = null;
            Debug.Log ("Branch Invite Friend Not For this platform");
        }
        PopUpUpdates.BroadcastShowGameplayFriendsListView (selectedRoomModel);
    }
}
