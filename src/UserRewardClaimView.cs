/*
 * Opens the claim-reward panel when a CLAIM_REWARD pop-up request is published. The POP_UP
 * subscriber stores each request, and Update handles it and drops other pop-up types. The panel is
 * created under this object on first use and reused after that.
 */
using System;
using UnityEngine;

public class UserRewardClaimView : MonoBehaviour
{
	private UserRewardClaimPanelView userRewardClaimPanelView;
	private PopUpDelegate popUpDelegate;
	private PopUpModel lastPopUpModel;

	private void OnEnable()
	{
		// The delegate is kept in a field so OnDisable unsubscribes the same instance.
		popUpDelegate = onPopUpRequest;
		PubSub.Subscribe(PubSubSubscriptionsType.POP_UP, popUpDelegate);
	}

	private void OnDisable()
	{
		PubSub.Unsubscribe(PubSubSubscriptionsType.POP_UP, popUpDelegate);
	}

	private void Update()
	{
		if (lastPopUpModel != null)
		{
			if (lastPopUpModel.popUpType == PopUpType.CLAIM_REWARD)
			{
				enableClaimRewardPanel(lastPopUpModel);
			}
			lastPopUpModel = null;
		}
	}

	public void onPopUpRequest(PopUpModel popUpModel)
	{
		lastPopUpModel = popUpModel;
	}

	public void enableClaimRewardPanel(PopUpModel popUpModel)
	{
		if (userRewardClaimPanelView == null)
		{
			userRewardClaimPanelView = RuntimeObjectGenetor.GenerateAndAssignComponent<UserRewardClaimPanelView>("UserRewardClaimPanelView", base.transform);
		}
		userRewardClaimPanelView.onEnablePanel(popUpModel);
	}
}
