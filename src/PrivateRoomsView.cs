using System;
using UnityEngine;
using UnityEngine.UI;

/*
 * <summary>
 * This class is the main view for the private room creation.
 * It listens for pop up requests and enables the private room panel
 * when a private room pop up is requested.
 * </summary>
*/
public class PrivateRoomsView : MonoBehaviour
{
    public PrivateRoomsPanelView privateRoomsPanelView;
    private PopUpDelegate popUpDelegate;
    PopUpModel lastPopUpModel;

    void OnEnable()
    {
        popUpDelegate = new PopUpDelegate(onPopUpRequest);
        // Subscribes only while this object is active, so pop-up requests sent while it is
        // disabled are missed.
        PubSub.Subscribe(PubSubSubscriptionsType.POP_UP, popUpDelegate);
    }

    void OnDisable()
    {
        PubSub.Unsubscribe(PubSubSubscriptionsType.POP_UP, popUpDelegate);
    }

    /// <summary>
    /// The request is handled on the next frame, on the main thread. Only the most recent request
    /// between frames is kept.
    /// </summary>
    void Update()
    {
        if (this.lastPopUpModel != null)
        {
            // Any other pop-up type is cleared without any action.
            if (this.lastPopUpModel.popUpType == PopUpType.PRIVATE_ROOM)
            {
                enablePrivateRoomPanelView(this.lastPopUpModel);
            }

            this.lastPopUpModel = null;
        }
    }

    public void onPopUpRequest(PopUpModel popUpModel)
    {
        // Only stored here; the panel is opened from Update.
        this.lastPopUpModel = popUpModel;
    }

    public void enablePrivateRoomPanelView(PopUpModel popUpModel)
    {
        privateRoomsPanelView.onEnable();
    }
}
