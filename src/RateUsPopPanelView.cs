/*
 * Rate-us popup. onEnablePanel shows it, rebinds the buttons and slides the window in with a
 * DOTween sequence. Close shrinks it away at once. Rate waits 0.2 s and then shrinks it. When the
 * shrink completes after Rate, an analytics event is sent and the store page opens before the
 * panel hides.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class RateUsPopPanelView : MonoBehaviour
{
	public Transform rateUsWindowTr;
	public Button rateUsButton;
	public CloseButtonView closeButton;

	private Sequence seq;
	private bool isRateUsClicked = false;
	public void onEnablePanel ()
	{
		gameObject.SetActive (true);
		addButtonListeners ();
		InitObjects ();
	}

	private void InitObjects ()
	{
		rateUsWindowTr.localScale = Vector3.one;
		rateUsWindowTr.localPosition = new Vector3 (0, 0, -250);
		onPanelEntryAnim ();
	}

	private void onPanelEntryAnim ()
	{
		GameplayEffectsUpdates.BroadcastPopUpWin ();
		// Killing the previous sequence stops the entry and exit animations from running on the
		// window together.
		seq.Kill ();
		seq = DOTween.Sequence ();
		seq.Append (rateUsWindowTr.DOLocalMove (Vector3.zero, 0.3f).SetEase (Ease.InOutElastic));
	}

	private void onPanelExitAnim ()
	{
		seq.Kill ();
		seq = DOTween.Sequence ();
		seq.Append (rateUsWindowTr.DOScale (Vector3.zero, 0.3f).SetEase (Ease.InOutBounce)).OnComplete (onDisablePanel);
		// Cancels a pending delayed call from onRateUsClicked, so closing during that delay runs
		// the exit only once.
		CancelInvoke ("onPanelExitAnim");
	}

	private void addButtonListeners ()
	{
		rateUsButton.onClick.RemoveAllListeners ();
		rateUsButton.onClick.AddListener (onRateUsClicked);
		closeButton.renderCloseButtonView (onPanelExitAnim);
	}

	private void onRateUsClicked ()
	{
		isRateUsClicked = true;
		Invoke ("onPanelExitAnim", 0.2f);
	}

	private void onDisablePanel ()
	{
		if (isRateUsClicked) {
			DeltaDNAMAEvents.BroadcastRateUsClickedEvent ();
			Application.OpenURL ("market://details?id=com.example.pokersquare");
		}
		// Reset so that a later close without Rate does not open the store.
		isRateUsClicked = false;
		gameObject.SetActive (false);
	}
}
