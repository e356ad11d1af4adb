/*
 * Receives REDEEM_BONUS popup requests over PubSub and shows them from Update on a later frame.
 * onPopUpRequest only stores the model, and Update passes it to the panel. The panel is created at
 * runtime under this transform on first use and reused afterwards.
 */
using UnityEngine;

public class CongratsRedeemView : MonoBehaviour {

	CongratsRedeemPanelView congratsRedeemPanelView;

	PopUpDelegate popUpDelegate;
	RedeemBonusModel redeemBonusModel;
	void OnEnable () {
		popUpDelegate = new PopUpDelegate (onPopUpRequest);
		PubSub.Subscribe (PubSubSubscriptionsType.POP_UP, popUpDelegate);
	}

	void OnDisable() {
		PubSub.Unsubscribe (PubSubSubscriptionsType.POP_UP, popUpDelegate);
	}

	void Update() {
		if (redeemBonusModel != null) {
			enableContratsPanel (redeemBonusModel);

			// Clearing the stored model makes each request show the panel only once.
			redeemBonusModel = null;
		}
	}

	public void onPopUpRequest(PopUpModel popUpModel) {
		if (popUpModel.popUpType == PopUpType.REDEEM_BONUS) {
			redeemBonusModel = (RedeemBonusModel)popUpModel.data;
		}
	}

	public void enableContratsPanel(RedeemBonusModel mergeUserModel) {
		if (congratsRedeemPanelView == null) {
			congratsRedeemPanelView = RuntimeObjectGenetor.GenerateAndAssignComponent<CongratsRedeemPanelView> ("CongratsRedeemPanelView", this.transform);
		} 

		congratsRedeemPanelView.enable (mergeUserModel);
	}

	public void disableSpecialDealPanel() {
		congratsRedeemPanelView.disable ();
	}
}
