using UnityEngine;

/// <summary>
/// The rest of an in-app message's "watch_video" action, after the rewarded ad was asked for: as
/// with the Home video button, the button is hidden while a ready ad plays. Any video or IAP
/// result shows it again.
/// </summary>
public class HandlingWatchVideoIAM {

	public HandlingWatchVideoIAM () {
	}

	public void handlingWatchVideo () {
		if (!UnityAdController.Instance.isRewardedAdReady ()) {
			return;
		}

		HomeVideoWatchButtonView homeVideoWatchButtonView = Object.FindObjectOfType<HomeVideoWatchButtonView> ();
		if (homeVideoWatchButtonView != null) {
			homeVideoWatchButtonView.videWatchButton.gameObject.SetActive (false);
		}
	}
}
