/*
 * Subscribes to POP_UP messages while enabled and forwards show and hide calls to the
 * congratulation panel. The delegate field lets OnDisable remove the instance that OnEnable added.
 */
using UnityEngine;

public class CongratulationView : MonoBehaviour {

	public CongratulationPanelView congratulationPanelView;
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

	public void enableCongratulationPanel () {
		congratulationPanelView.enable ();
	}

	public void disableCongratulationPanel () {
		congratulationPanelView.disable ();
	}
}
