/*
 * Listens for POP_UP requests of type MERGE_USER and shows the merge panel for that request's
 * model on the next Update. The panel child is created on first use and reused after that.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MergeUserOptionView : MonoBehaviour
{
	MergeUserOptionPanelView mergeUserOptionPanelView;

	private PopUpDelegate popUpDelegate;

	private MergeUserModel lastMergeUserModel;

	void OnEnable ()
	{
		popUpDelegate = new PopUpDelegate (onPopUpRequest);
		PubSub.Subscribe (PubSubSubscriptionsType.POP_UP, popUpDelegate);
	}

	void OnDisable ()
	{
		PubSub.Unsubscribe (PubSubSubscriptionsType.POP_UP, popUpDelegate);
	}

	private void Update ()
	{
		if (lastMergeUserModel != null) {
			enableMergeUserPanel (lastMergeUserModel);
			lastMergeUserModel = null;
		}
	}

	public void onPopUpRequest (PopUpModel popUpModel)
	{
		if (popUpModel.popUpType == PopUpType.MERGE_USER) {
			// Only the latest request before a frame is kept. The data must be a MergeUserModel or
			// the cast throws.
			lastMergeUserModel = (MergeUserModel)popUpModel.data;
		}
	}

	public void enableMergeUserPanel (MergeUserModel mergeUserModel)
	{
		if (mergeUserOptionPanelView == null) {
			mergeUserOptionPanelView = RuntimeObjectGenetor.GenerateAndAssignComponent<MergeUserOptionPanelView> ("MergeUserOptionPanelView", transform);
		}

		mergeUserOptionPanelView.enable (mergeUserModel);
	}

	/// <summary>
	/// Precondition: enableMergeUserPanel has already created the panel.
	/// </summary>
	public void disableMergeUserPanel ()
	{
		mergeUserOptionPanelView.disable ();
	}
}
