/*
 * Listens for POP_UP requests and stores only USER_GAME_WON ones. Update renders the stored model
 * on the next frame and clears it, so when several requests arrive in one frame only the last one
 * is shown.
 */
using UnityEngine;

public class UserGameWonView : MonoBehaviour
{
    public UserGameWonPanelView userGameWonPanelView;

    private PopUpDelegate popUpDelegate;
    private PopUpModel lastPopUpModel;

    void OnEnable()
    {
        popUpDelegate = new PopUpDelegate(onPopUpRequest);
        PubSub.Subscribe(PubSubSubscriptionsType.POP_UP, popUpDelegate);
    }
    void OnDisable()
    {
        PubSub.Unsubscribe(PubSubSubscriptionsType.POP_UP, popUpDelegate);
    }
    void Update()
    {
        if (lastPopUpModel != null)
        {
            userGameWonPanelView.renderPanelView(lastPopUpModel);
            lastPopUpModel = null;
        }
    }

    public void onPopUpRequest(PopUpModel popUpModel)
    {
        if (popUpModel.popUpType == PopUpType.USER_GAME_WON)
        {
            lastPopUpModel = popUpModel;
        }
    }
}
