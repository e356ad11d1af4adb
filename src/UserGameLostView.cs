/*
 * Passes USER_GAME_LOST popups to the linked panel on the next Update. Only the latest one pending
 * is kept, so two arriving in one frame render once, with the second model.
 */
using UnityEngine;

public class UserGameLostView : MonoBehaviour
{
    public UserGameLostPanelView userGameLostPanelView;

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
            userGameLostPanelView.renderPanelView(lastPopUpModel);
            lastPopUpModel = null;
        }
    }

    /// <summary>
    /// Popups of other types are ignored.
    /// </summary>
    public void onPopUpRequest(PopUpModel popUpModel)
    {
        if (popUpModel.popUpType == PopUpType.USER_GAME_LOST)
        {
            lastPopUpModel = popUpModel;
        }
    }
}
