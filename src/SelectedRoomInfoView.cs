/*
 * Subscribes to the POP_UP PubSub channel while enabled and applies requests on the next Update. A
 * SELECTED_ROOM_INFO request renders the panel and hides the home offer view, if one was found by
 * its tag. A HIDE_SELECTED_ROOM_INFO request closes the panel.
 */
using UnityEngine;

public class SelectedRoomInfoView : MonoBehaviour {
	
	public SelectedRoomInfoPanelView selectedRoomInfoPanelView;
    private HomeRegularOfferView homeRegularOfferView;
    PopUpDelegate popUpDelegate;

    private PopUpModel lastPopUpModel;

    void OnEnable()
    {
        // Looked up on every enable; if nothing carries the tag, the reference from an earlier
        // enable is kept.
        GameObject regularOfferViewObject = GameObject.FindGameObjectWithTag("BestOfferView");
        if (regularOfferViewObject != null)
        {
            homeRegularOfferView = regularOfferViewObject.GetComponent<HomeRegularOfferView>();

        }
        popUpDelegate = new PopUpDelegate(onPopUpRequest);
        PubSub.Subscribe(PubSubSubscriptionsType.POP_UP, popUpDelegate);
    }

    void OnDisable()
    {
        // Unsubscribes with the same delegate instance created in OnEnable, so the matching
        // subscription is removed.
        PubSub.Unsubscribe(PubSubSubscriptionsType.POP_UP, popUpDelegate);
    }

    void Update()
    {
        if (lastPopUpModel != null)
        {
            if (lastPopUpModel.popUpType == PopUpType.SELECTED_ROOM_INFO)
            {
                enableSelectedRoomInfoPanel(lastPopUpModel);
			} else if (lastPopUpModel.popUpType == PopUpType.HIDE_SELECTED_ROOM_INFO) {
				disableSelectedRoomInfoPanel ();
			}
            // Cleared after every request, including types this view ignores, so each request is
            // handled once.
            lastPopUpModel = null;
        }
    }


    public void onPopUpRequest(PopUpModel popUpModel)
    {
        // Overwrites any request not yet handled, so only the latest one per frame takes effect.
        lastPopUpModel = popUpModel;
    }

    public void enableSelectedRoomInfoPanel(PopUpModel popUpModel)
    {
        selectedRoomInfoPanelView.renderSelectedRoomInfo(popUpModel);
        if (homeRegularOfferView != null)
        {
            homeRegularOfferView.disableOfferView();
        }
    }

    public void disableSelectedRoomInfoPanel()
    {
        selectedRoomInfoPanelView.onDisable();
    }
}
