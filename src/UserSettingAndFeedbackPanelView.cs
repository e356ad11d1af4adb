/*
 * Runs a settings popup window that holds settings, feedback and hand rank CanvasGroups. DOTween
 * cross-fades between the panels and animates the window in and out. Events from
 * SettingsCanvasView, FeedbackCanvasView and HandRankCanvasView drive the switches, and they are
 * subscribed only while this object is enabled. enablePanel activates the object and then resets
 * scale, position and the other panels before the entry move. All animations share the seq field,
 * so each transition kills the previous one before starting.
 */
using UnityEngine;
using DG.Tweening;

public class UserSettingAndFeedbackPanelView : MonoBehaviour
{
	public CanvasGroup settingsPanel;
	public CanvasGroup feedbackPanel;
	public CanvasGroup handRankPanel;

	public Transform windowTr;

	Sequence seq;

	void OnEnable ()
	{
		SettingsCanvasView.onShowFeedbackView += onEnableFeedbackCanvas;
		SettingsCanvasView.onShowHandrankView += onEnableHandRankCanvas;
		SettingsCanvasView.onExitSettingsView += onPanelExitAnim;

		FeedbackCanvasView.onExitFeedbackView += onDisableFeedbackCanvas;
		HandRankCanvasView.onExitHandRankView += onDisableHandRankCanvas;

	}

	/// <summary>
	/// Removes the same handlers, so the static events stop calling this instance once it is
	/// inactive.
	/// </summary>
	void OnDisable ()
	{
		SettingsCanvasView.onShowFeedbackView -= onEnableFeedbackCanvas;
		SettingsCanvasView.onShowHandrankView -= onEnableHandRankCanvas;
		SettingsCanvasView.onExitSettingsView -= onPanelExitAnim;

		FeedbackCanvasView.onExitFeedbackView -= onDisableFeedbackCanvas;
		HandRankCanvasView.onExitHandRankView  -= onDisableHandRankCanvas;

	}

	public void enablePanel ()
	{
		gameObject.SetActive (true);
		InitObjects ();
	}

	void InitObjects ()
	{
		// Undoes the zero scale left by the exit animation.
		windowTr.localScale = Vector3.one;

		// Starts the window 300 units back on z so the entry animation has a distance to travel to
		// the origin.
		windowTr.localPosition = new Vector3(0,0,-300f);

		// Only settings blocks raycasts at start; feedback and hand rank get alpha 0 and no
		// raycasts.
		resetOtherCanvas ();
		setCanvasInteractable (settingsPanel, true);
		onPanelEntryAnim ();
	}

	#region show/hide settings panel with animation
	void onPanelEntryAnim ()
	{
		GameplayEffectsUpdates.BroadcastPopUpWin ();
		seq.Kill ();
		seq = DOTween.Sequence ();
		seq.Append (windowTr.DOLocalMove (Vector3.zero, 0.3f).SetEase (Ease.InOutElastic));
	}

	public void onPanelExitAnim ()
	{
		seq.Kill ();
		seq = DOTween.Sequence ();
		// Shrinks the window to zero, then deactivates it through the sequence's OnComplete;
		// deactivation then runs OnDisable, which unsubscribes.
		seq.Append (windowTr.DOScale (Vector3.zero, 0.3f).SetEase (Ease.InOutBounce)).OnComplete(disablePanel);

		// Cancels any pending Invoke of this method on this behaviour.
		CancelInvoke ("onPanelExitAnim");
	}

	void disablePanel ()
	{
		gameObject.SetActive (false);
	}
	#endregion

	//to settings panel
	public void onEnableSettingCanvas ()
	{
		seq.Kill ();
		seq = DOTween.Sequence ();
		seq.Append (settingsPanel.DOFade (1f, 0.7f)).OnComplete (()  => {
			setCanvasInteractable (settingsPanel, true);
		});
	}

	#region feedback canvas
	public void onEnableFeedbackCanvas ()
	{
		// Raycasts are turned off before the fade so the fading settings panel takes no clicks.
		setCanvasInteractable (settingsPanel, false);

		seq.Kill ();
		seq = DOTween.Sequence ();
		// Append plus Join runs both 0.7-second fades together, and the incoming panel takes
		// raycasts only once the sequence completes.
		seq.Append (settingsPanel.DOFade (0f, 0.7f))
			.Join (feedbackPanel.DOFade (1f, 0.7f))
			.OnComplete (()  => {
				setCanvasInteractable (feedbackPanel, true);
			});
	}


	public void onDisableFeedbackCanvas ()
	{
		setCanvasInteractable (feedbackPanel, false);

		seq.Kill ();
		seq = DOTween.Sequence ();
		seq.Append (feedbackPanel.DOFade (0f, 0.7f))
			.Join (settingsPanel.DOFade (1f, 0.7f))
			.OnComplete (()  => {
				setCanvasInteractable (settingsPanel, true);
			});
	}
	#endregion

	#region hand rank canvas
	public void onEnableHandRankCanvas ()
	{
		setCanvasInteractable (settingsPanel, false);

		seq.Kill ();
		seq = DOTween.Sequence ();
		seq.Append (settingsPanel.DOFade (0f, 0.7f))
			.Join (handRankPanel.DOFade (1f, 0.7f).OnComplete (()  => {
			setCanvasInteractable (handRankPanel, true);
		}));
	}


	public void onDisableHandRankCanvas ()
	{
		setCanvasInteractable (handRankPanel, false);

		seq.Kill ();
		seq = DOTween.Sequence ();
		seq.Append (handRankPanel.DOFade (0f, 0.7f))
			.Join (settingsPanel.DOFade (1f, 0.7f).OnComplete (()  => {
				setCanvasInteractable (settingsPanel, true);
			}));
	}
	#endregion

	#region standard functions
	/// <summary>
	/// Changes only blocksRaycasts; alpha and the interactable flag are left as they are.
	/// </summary>
	public void setCanvasInteractable (CanvasGroup group, bool istrue)
	{ 
		group.blocksRaycasts = istrue;
	}

	void resetCanvasGroup (CanvasGroup group)
	{
		group.alpha = 0;
		group.blocksRaycasts = false;
	}

	void resetOtherCanvas ()
	{
		resetCanvasGroup (feedbackPanel);
		resetCanvasGroup (handRankPanel);
	}
	#endregion
}
