using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The settings screen of the settings and feedback panel: its back button closes the panel, and
/// its feedback and hand-rank buttons ask the panel to switch to those screens.
/// </summary>
public class SettingsCanvasView : MonoBehaviour {
	public delegate void OnExitSettingsView ();
	public delegate void OnShowFeedbackView ();
	public delegate void OnShowHandrankView ();

	public CloseButtonView backButton;
	public Button feedbackButton;
	public Button handRankButton;

	public static OnExitSettingsView onExitSettingsView;
	public static OnShowFeedbackView onShowFeedbackView;
	public static OnShowHandrankView onShowHandrankView;

	/// <summary>
	/// Binds the listeners on every enable; each bind replaces the previous listener.
	/// </summary>
	void OnEnable () {
		setButtonListeners ();
	}

	void setButtonListeners () {
		backButton.renderCloseButtonView (onBackClicked);

		feedbackButton.onClick.RemoveAllListeners ();
		feedbackButton.onClick.AddListener (onFeedbackClicked);

		handRankButton.onClick.RemoveAllListeners ();
		handRankButton.onClick.AddListener (onHandRankClicked);
	}

	public void onBackClicked () {
		if (onExitSettingsView != null) {
			onExitSettingsView ();
		}
	}

	public void onFeedbackClicked () {
		EffectsUpdates.BroadcastButtonClickSound ();
		if (onShowFeedbackView != null) {
			onShowFeedbackView ();
		}
	}

	public void onHandRankClicked () {
		EffectsUpdates.BroadcastButtonClickSound ();
		if (onShowHandrankView != null) {
			onShowHandrankView ();
		}
	}
}
