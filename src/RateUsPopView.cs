/*
 * Opens the rate-us panel on the next Update after a POP_UP request of type RATE_US. The panel
 * child is created on first use.
 */
using UnityEngine;

public class RateUsPopView : MonoBehaviour
{
	private RateUsPopPanelView rateUsPopPanelView;

	private PopUpDelegate popUpDelegate;

	private PopUpModel lastPopUpModel;


	void OnEnable ()
	{
		popUpDelegate = new PopUpDelegate (onPopUpRequest);
		PubSub.Subscribe (PubSubSubscriptionsType.POP_UP, popUpDelegate);
	}

	void OnDisable ()
	{
		PubSub.Unsubscribe (PubSubSubscriptionsType.POP_UP, popUpDelegate);
	}

	private void Update ()
	{
		if (lastPopUpModel != null) {
			if (lastPopUpModel.popUpType == PopUpType.RATE_US) {
				enableRateUsPanel ();
			}
			lastPopUpModel = null;
		}
	}

	public void onPopUpRequest (PopUpModel popUpModel)
	{
		// Every request type is stored, so a later non-rate request in the same frame replaces a
		// pending rate-us one.
		lastPopUpModel = popUpModel;
	}

	public void enableRateUsPanel ()
	{
		if (rateUsPopPanelView == null) {
			rateUsPopPanelView = RuntimeObjectGenetor.GenerateAndAssignComponent<RateUsPopPanelView> ("RateUsPopPanelView", transform);
		}
		rateUsPopPanelView.onEnablePanel ();
	}
}
