/*
 * Shows the chat button only when a chair index is present. A click plays the click sound and
 * broadcasts a chat pop-up for that room and chair.
 */
using UnityEngine;

public class ChatButtonView : MonoBehaviour
{
    public UnityEngine.UI.Button chatButton;

    public void renderView(string subRoomId,SelectedRoomType roomType, int? myChairIndex)
    {
        // Clears old listeners first so repeated renders do not stack handlers, and a hidden
        // button keeps no stale one.
        chatButton.onClick.RemoveAllListeners();
        if (myChairIndex == null)
        {
            gameObject.SetActive(false);
            return;
        }
		gameObject.SetActive(true);
        setChatButtonListener(subRoomId,roomType, myChairIndex.Value);
    }

    void setChatButtonListener(string subRoomId,SelectedRoomType roomType, int myChairIndex)
    {
        // The lambda captures the values passed at render time; they change only on the next
        // renderView.
        chatButton.onClick.AddListener(() =>
        {
            OnChatClicked(subRoomId,roomType, myChairIndex);
        });
    }

    void OnChatClicked(string subRoomId,SelectedRoomType roomType, int myChairIndex)
    {
        EffectsUpdates.BroadcastButtonClickSound();
        PopUpUpdates.BroadcastShowChatView(new ChatPopUpModel(subRoomId, roomType, myChairIndex));
    }
}
