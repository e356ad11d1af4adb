/*
 * Drives the quick-play menu from a toggle. Turning it on plays the open animation and enables
 * closePanel; turning it off plays the close animation and disables closePanel. Clicking
 * closePanel turns the toggle off and closes the menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuickPlayView : MonoBehaviour
{
	public Image closePanel;
	public Toggle quickPlayToggleButton;

	public QuickPlayAnimatorController quickPlayAnimatorController;

	private void Awake ()
	{
		setAllButtonListener ();
		// Starts disabled; onUpdateQuickPlayToggle later keeps it in step with the toggle.
		closePanel.enabled = false;
	}
	// METHODS OF QUICKPLAY VIEW




	public void enableQuickPlayOption ()
	{
		quickPlayAnimatorController.enableQuickPlayAnimation ();
	}

	public void disableQuickPlayOption ()
	{
		quickPlayAnimatorController.disableQuickPlayAnimation ();
	}

	// ACTION METHODS

	public void onUpdateQuickPlayToggle ()
	{
		if (quickPlayToggleButton.isOn) {
			enableQuickPlayOption ();
		} else
			disableQuickPlayOption ();
		closePanel.enabled = quickPlayToggleButton.isOn;

		EffectsUpdates.BroadcastButtonClickSound ();

	}

	//BUTTON CLICK ACTION

	private void setAllButtonListener ()
	{
		closePanel.GetComponent<Button> ().onClick.RemoveAllListeners ();
		closePanel.GetComponent<Button> ().onClick.AddListener (() => {
			onCloseClicked ();
		});
	}


	public void onCloseClicked ()
	{
		EffectsUpdates.BroadcastButtonClickSound ();

		quickPlayToggleButton.isOn = false;
		disableQuickPlayOption ();
	}

}
