/*
 * Holds the gold bet for the fortune wheel, which two buttons change one step at a time up to
 * maxBetValue. renderBetView must run first. It stores the profile and message views that both
 * step handlers use, and it wires the buttons. Each step updates the label and has the profile
 * view show golds minus the bet. Limits appear as an error message, which the message view shows
 * on its next Update, or as the not-enough-golds popup.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FortuneWheelBetView : MonoBehaviour
{
	public Text goldBetValueText;
	public Button increaseBetValueButton;
	public Button decreaseBetValueButton;
	/// <summary>
	/// The 100 here matches the text of the max-bet error message, so change both together.
	/// </summary>
	private long maxBetValue = 100L;
	public long appliedBetValue;
	private FortuneWheelUserProfileView userProfileView;
	private FortuneWheelMessageView messagesView;

	public void renderBetView(FortuneWheelUserProfileView userProfileView, FortuneWheelMessageView messagesView)
	{
		this.userProfileView = userProfileView;
		this.messagesView = messagesView;
		RenderTextView(goldBetValueText, appliedBetValue.ToString());
		addButtonListeners();
	}

	public void setButtonInteraction(bool isTrue)
	{
		increaseBetValueButton.interactable = isTrue;
		decreaseBetValueButton.interactable = isTrue;
	}

	public void resetAppliedBedValue()
	{
		appliedBetValue = 0L;
		RenderTextView(goldBetValueText, appliedBetValue.ToString());
	}

	private void addButtonListeners()
	{
		// Listeners are cleared before adding, so calling renderBetView again each time the panel
		// opens leaves one handler per button.
		increaseBetValueButton.onClick.RemoveAllListeners();
		increaseBetValueButton.onClick.AddListener(delegate
		{
			onIncreaseBetValue();
		});
		decreaseBetValueButton.onClick.RemoveAllListeners();
		decreaseBetValueButton.onClick.AddListener(delegate
		{
			onDecreaseBetValue();
		});
	}

	public void onIncreaseBetValue()
	{
		// With 5 golds and a bet of 0, five presses raise the bet to 5 and the shown golds to 0. A
		// sixth press falls through to the popup branch because currentGoldCount is no longer
		// above 0.
		if (userProfileView.currentGoldCount > 0L && appliedBetValue < maxBetValue)
		{
			EffectsUpdates.BroadcastButtonClickSound();
			appliedBetValue++;
			RenderTextView(goldBetValueText, appliedBetValue.ToString());
			messagesView.errorMessagesView.onHideErrorMessages();
		}
		else if (appliedBetValue >= maxBetValue)
		{
			EffectsUpdates.BroadcastErrorSound();
			appliedBetValue = maxBetValue;
			messagesView.errorMessagesView.renderErrorMessage(FortuneWheelErrorMessageView.ErrorMessageType.MAX_BET_MESSAGE);
			messagesView.isErrorMessageView = true;
		}
		else
		{
			// Reached when golds run out below the cap, and 10 is passed as the golds required.
			BroadcastRecommededGoldsIAPs(10L);
		}
		userProfileView.updateCurrentGoldCountOnBetting(appliedBetValue);
	}

	private void onDecreaseBetValue()
	{
		// Going from 1 to 0 plays the click sound and then the error sound, because both checks
		// pass.
		if (appliedBetValue > 0)
		{
			appliedBetValue--;
			EffectsUpdates.BroadcastButtonClickSound();
		}
		if (appliedBetValue <= 0)
		{
			appliedBetValue = 0L;
			EffectsUpdates.BroadcastErrorSound();
		}
		messagesView.errorMessagesView.onHideErrorMessages();
		RenderTextView(goldBetValueText, appliedBetValue.ToString());
		userProfileView.updateCurrentGoldCountOnBetting(appliedBetValue);
	}

	private void RenderTextView(Text text, string message)
	{
		try
		{
			TextView.Render(text, message);
		}
		catch (NullTextLabelException)
		{
		}
	}

	private void BroadcastRecommededGoldsIAPs(long? goldsRequired)
	{
		// Asks for offers covering the shortfall of goldsRequired minus the player's golds. Any
		// exception, such as a missing golds value, is swallowed and no popup appears.
		try
		{
			MainModel mainModel = MainUpdates.instance.mainModel;
			UserProfile userProfile = mainModel.userProfile;
			List<IAPModel> iAPsWithGoldsGreaterThanValue = mainModel.iapsModel.getIAPsWithGoldsGreaterThanValue(goldsRequired.Value - userProfile.golds.Value);
			PopUpUpdates.BroadcastShowNotEnoughChipsToJoinView(new NotEnoughsAmountToJoinRoom(userProfile.golds.Value, goldsRequired.Value, iAPsWithGoldsGreaterThanValue, NotEnoughsAmountToJoinRoom.IAPType.GOLDS_IAP, NotEnoughsAmountToJoinRoom.NotEnoughScreenType.NOT_ENOUGH_FOR_FORTUNE_WHEEL));
			GAUpdates.BroadcastFortuneMachineNotEnoughGolds();
		}
		catch
		{
		}
	}
}
