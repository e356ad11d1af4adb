/*
 * Holds a POP_UP subscription while enabled, keeping the delegate in a field so OnDisable removes
 * the same instance. The panel is shown or hidden only through the two public methods.
 */
using UnityEngine;

public class ChooseYourTunesView : MonoBehaviour {

	public ChooseYourTunesPanelView chooseYourTunesPanelView;
	PopUpDelegate popUpDelegate;

	void OnEnable () {
		popUpDelegate = new PopUpDelegate (onPopUpRequest);
		PubSub.Subscribe (PubSubSubscriptionsType.POP_UP, popUpDelegate);
	}

	void OnDisable() {
		PubSub.Unsubscribe (PubSubSubscriptionsType.POP_UP, popUpDelegate);
	}

	public void onPopUpRequest(PopUpModel popUpModel) {
	}

	public void enableChooseYourTunesPanel() {
		chooseYourTunesPanelView.enable ();
	}

	public void disableChooseYourTunesPanel() {
		chooseYourTunesPanelView.disable ();
	}
}
