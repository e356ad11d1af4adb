/*
 * Drives the home-screen rewarded-video button. Bonus updates set the chips label and wire the
 * click handler, and a click plays the click sound and requests a rewarded ad. An IAP result shows
 * the button again. All three PubSub subscriptions exist only while the component is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class HomeVideoWatchButtonView : MonoBehaviour {

	public Button videWatchButton;
	public TMPro.TMP_Text chipsCountText;
	VideoWatchResultDelegate videoWatchResultDelegate;
	IAPResultDelegate iapResultDelegate;
	BonusDelegate bonusDelegate;

	void OnEnable () {
		videoWatchResultDelegate = new VideoWatchResultDelegate (onVideoWatchSuccess);
		PubSub.Subscribe (PubSubSubscriptionsType.VIDEO_WATCH, videoWatchResultDelegate);
		iapResultDelegate = new IAPResultDelegate (onIAPResult);
		PubSub.Subscribe (PubSubSubscriptionsType.IAP_RESULT, iapResultDelegate);
		bonusDelegate = new BonusDelegate(onBonusUpdate);
		PubSub.Subscribe (PubSubSubscriptionsType.BONUS, bonusDelegate);
	}

	void OnDisable() {
		PubSub.Unsubscribe (PubSubSubscriptionsType.VIDEO_WATCH, videoWatchResultDelegate);
		PubSub.Unsubscribe (PubSubSubscriptionsType.IAP_RESULT, iapResultDelegate);
		PubSub.Unsubscribe (PubSubSubscriptionsType.BONUS, bonusDelegate);
	}

	void addButtonListener() {
		// Clearing listeners first matters because every bonus update calls this; without it,
		// handlers would stack and one click would run the click logic once per past update.
		videWatchButton.onClick.RemoveAllListeners ();
		videWatchButton.onClick.AddListener (() => {
			onVideoWatchClickedClicked();
		});
	}

	void onBonusUpdate(UserBonusModel userBonusModel) {
		if (userBonusModel == null)
			return;
		renderHomeVideoWatchView (userBonusModel.videoWatchBonusModel);
	}

	void renderHomeVideoWatchView(VideoWatchBonusModel videoWatchBonusModel) {
		if (videoWatchBonusModel == null)
			return;

		if (videoWatchBonusModel.chips.HasValue) {
			chipsCountText.text = "$ " + NumberWithComma.Format (videoWatchBonusModel.chips.Value);
		} else {
			// A null chips amount blanks the label rather than leaving an earlier value.
			chipsCountText.text = string.Empty;
		}
		addButtonListener ();
	}

	void onVideoWatchClickedClicked () {
		EffectsUpdates.BroadcastButtonClickSound ();
		UnityAdController.Instance.ShowRewardedAd();
		// This check runs after ShowRewardedAd, so the button hides only if the ad controller
		// still reports an ad ready at that point.
		if (UnityAdController.Instance.isRewardedAdReady ()) {
			videWatchButton.gameObject.SetActive (false);
		}

		if (UnityAdController.Instance.isRewardedAdReady ()) {
		}
	}

	void onVideoWatchSuccess(string result) {
	}

	void onIAPResult(IAPResult result) {
		videWatchButton.gameObject.SetActive (true);
	}

	void RenderTextView(Text text,string message) {
		try {
			TextView.Render (text,message);
		}
		catch (NullTextLabelException) {

		}
	}

}
