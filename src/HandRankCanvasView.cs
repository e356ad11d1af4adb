/*
 * Wires the back button each time the view is enabled. On back, it calls the shared static exit
 * callback and sets the scrollbar to 1 after 0.8 seconds.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HandRankCanvasView : MonoBehaviour {
	public delegate void OnExitHandRankView();
	public CloseButtonView backButton;
	public Scrollbar scrollbar;
	/// <summary>
	/// Static, so one callback serves every instance; null means nothing is notified.
	/// </summary>
	public static OnExitHandRankView onExitHandRankView;

	private void OnEnable () {
		setBackButtonListener ();
	}

	void Init () {
		scrollbar.value = 1;
		CancelInvoke ("Init");
	}

	void setBackButtonListener () { 
		backButton.renderCloseButtonView (onBackClicked);

	}

	public void onBackClicked () {
		Invoke ("Init", 0.8f);
		if (onExitHandRankView != null) {
			onExitHandRankView ();
		}
	}
}
