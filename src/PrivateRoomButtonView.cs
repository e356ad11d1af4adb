/*
 * Wires the create-private-room button to broadcast a show-private-room request for a given room
 * type. Each render replaces runtime listeners, so the room type captured by the latest render is
 * the one used; a click plays the button sound and passes a new PrivateRoomModel to PopUpUpdates.
 */
using UnityEngine;
using UnityEngine.UI;

public class PrivateRoomButtonView : MonoBehaviour
{
    // UI REFERENCES
    [Header("UI Refernces")]
    public Button createPrivateRoomButton;

    public void onRenderCreatePrivateRoomButtonView(PrivateRoomType roomType)
    {
        onCreatePrivateRoomButtonListener(roomType);
    }

    private void onCreatePrivateRoomButtonListener(PrivateRoomType roomType)
    {
        createPrivateRoomButton.onClick.RemoveAllListeners();
        createPrivateRoomButton.onClick.AddListener(() => 
        {
            onCreatePrivateButtonClicked(roomType);
        });
    }

    private void onCreatePrivateButtonClicked(PrivateRoomType roomType)
    {
        EffectsUpdates.BroadcastButtonClickSound();
        PrivateRoomModel privateRoomModel = new PrivateRoomModel(roomType);
        PopUpUpdates.BroadcastShowPrivateRoomView(privateRoomModel);
    }
}
