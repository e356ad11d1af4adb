/*
 * Subscribes to POP_UP while enabled, keeps the bonus model from a SOCIAL_BONUS request and shows
 * the panel with it on the next Update.
 */
using UnityEngine;

public class SocialBonusView : MonoBehaviour {

    public SocialBonusPanelView socialBonusPanelView;
	PopUpDelegate popUpDelegate;

    private MABonusModel lastMABonusModel;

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
        // Checking and then clearing the field means each received model is shown exactly once.
        if (lastMABonusModel != null)
        {
            enableSpecialDealPanel(lastMABonusModel);
            lastMABonusModel = null;
        }
    }


    public void onPopUpRequest(PopUpModel popUpModel)
    {
		if (popUpModel.popUpType == PopUpType.SOCIAL_BONUS) {
			// Other pop-up types are ignored and leave any pending model untouched; the cast
			// throws if SOCIAL_BONUS data is another type.
			lastMABonusModel = (MABonusModel) popUpModel.data;
		}
    }

    public void enableSpecialDealPanel (MABonusModel maBonusModel)
    {
			socialBonusPanelView.enable(maBonusModel);
    }

    public void disableSpecialDealPanel()
    {
        socialBonusPanelView.disable();
    }
}
