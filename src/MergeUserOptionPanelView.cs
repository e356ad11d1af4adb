/*
 * Yes/No panel for merging user accounts. Both answers hide the panel and broadcast the same
 * MergeUserModel. Yes first sets shouldMerge to true. No leaves it unchanged and also sends a
 * cancel event.
 */
using UnityEngine;
using UnityEngine.UI;
public class MergeUserOptionPanelView : MonoBehaviour
{
	public Button yesButton;
	public Button noButton;
	private bool mergeSuccess;

	public void enable (MergeUserModel mergeUserModel)
	{
		gameObject.SetActive (true);
		// Clearing listeners first stops repeated enable calls from stacking handlers bound to
		// older models.
		yesButton.onClick.RemoveAllListeners ();
		yesButton.onClick.AddListener (() => {
			onYesClicked (mergeUserModel);
		});
		noButton.onClick.RemoveAllListeners ();
		noButton.onClick.AddListener (() => {
			onNoClicked (mergeUserModel);
		});
	}

	void onYesClicked (MergeUserModel mergeUserModel)
	{
		disable ();
		mergeUserModel.shouldMerge = true;
		FacebookSessionUpdates.BroadcastMerge (mergeUserModel);
	}

	void onNoClicked (MergeUserModel mergeUserModel)
	{
		disable ();
		FacebookSessionUpdates.BroadcastMerge (mergeUserModel);
		UserProfileMAEvents.BroadcastFacebookMergeUserCancelledMAEvent ();
	}

	public void disable ()
	{
		gameObject.SetActive (false);
	}
}
