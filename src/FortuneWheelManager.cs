/*
 * Runs one spin of the fortune wheel, from the bet check through the server claim and back to
 * idle. A spin needs a bet of at least 1. It picks a segment at random, turns the wheel for five
 * seconds along animationCurves, credits the bonus value times the bet to the message view, sends
 * the claim and zeroes the bet. Every claim callback sets isFortuneDone, and Update then schedules
 * resetWheel three seconds later to restore the lights, messages and buttons. Message changes go
 * through flags on FortuneWheelMessageView.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FortuneWheelManager : MonoBehaviour
{
	public GameObject fortuneWheel;
	public List<long> bonusValuesArray;
	public AnimationCurve animationCurves;
	public Text[] bonusValuesTextArray;
	public FortuneWheelLightManager[] fortuneWheelLightManager;
	public FortuneWheelPanelView fortuneWheelPanelView;
	public FortuneWheelBetView betView;
	public FortuneWheelMessageView messagesView;
	private int anglePerItem;
	private int randomItemNumber;
	private bool isFortuneDone;
	private int lerpTime = 5;
	private int totalRotationCount = 6;

	public void Init(FortuneWheelUserProfileView userProfileView, UserFortuneWheelBonusModel userFortuneWheelBonusModel)
	{
		if (userFortuneWheelBonusModel == null)
		{
			return;
		}
		// Values load only when the list is empty, so values already in the list stay and null
		// entries are skipped. bonusValuesTextArray needs at least as many labels as there are
		// values.
		if (bonusValuesArray.Count == 0)
		{
			foreach (long? possibleValue in userFortuneWheelBonusModel.possibleValues)
			{
				if (possibleValue.HasValue)
				{
					bonusValuesArray.Add(possibleValue.Value);
				}
			}
		}
		for (int i = 0; i < bonusValuesArray.Count; i++)
		{
			bonusValuesTextArray[i].text = NumberWithAlphabet.Format(bonusValuesArray[i]);
		}
		// This is integer division: 8 values give 45 degrees and 7 give 51, with the remainder
		// dropped.
		anglePerItem = 360 / bonusValuesArray.Count;
		FortuneWheelLightManager[] array = fortuneWheelLightManager;
		foreach (FortuneWheelLightManager lightManager in array)
		{
			lightManager.StartAnimation(FortuneWheelLightManager.LightAnimationType.Alternate);
		}
		betView.renderBetView(userProfileView, messagesView);
		messagesView.isDynamicMessageView = true;
		messagesView.errorMessagesView.onHideErrorMessages();
	}

	private void Update()
	{
		// Claim callbacks only set the flag, and clearing it here schedules resetWheel once per
		// result.
		if (isFortuneDone)
		{
			Invoke("resetWheel", 3f);
			isFortuneDone = false;
		}
	}

	public void StartSpinningWheel()
	{
		CheckForAppliedBetValue();
	}

	private IEnumerator SpinTheWheel(float time, float maxAngle)
	{
		float timer = 0f;
		float startAngle = fortuneWheel.transform.eulerAngles.z;
		// Turning the target into a travel distance makes the wheel stop at the absolute target
		// angle wherever it started. For example, from 90 degrees to a target of 2295, the wheel
		// travels 2205.
		maxAngle -= startAngle;
		while (timer < time)
		{
			float angle = maxAngle * animationCurves.Evaluate(timer / time);
			fortuneWheel.transform.eulerAngles = new Vector3(0f, 0f, angle + startAngle);
			timer += Time.deltaTime;
			yield return 0;
		}
		fortuneWheel.transform.eulerAngles = new Vector3(0f, 0f, maxAngle + startAngle);
		FortuneWheelLightManager[] array = fortuneWheelLightManager;
		foreach (FortuneWheelLightManager lightManager in array)
		{
			lightManager.StartAnimation(FortuneWheelLightManager.LightAnimationType.All);
		}
		// The bet is read here and in sendChipsToServer before resetAppliedBedValue zeroes it, so
		// the reset must stay after both reads.
		messagesView.winningChipsValue = bonusValuesArray[randomItemNumber] * betView.appliedBetValue;
		messagesView.currentSessionChipsValue += messagesView.winningChipsValue;
		sendChipsToServer(bonusValuesArray[randomItemNumber]);
		StopCoroutine("SpinTheWheel");
	}

	private void resetWheel()
	{
		FortuneWheelLightManager[] array = fortuneWheelLightManager;
		foreach (FortuneWheelLightManager lightManager in array)
		{
			lightManager.StartAnimation(FortuneWheelLightManager.LightAnimationType.Alternate);
		}
		messagesView.isDynamicMessageView = true;
		fortuneWheelPanelView.spinButton.interactable = true;
		fortuneWheelPanelView.closeButton.closeButton.interactable = true;
		betView.setButtonInteraction(true);
		CancelInvoke("resetWheel");
	}

	private void DoSpin()
	{
		randomItemNumber = Random.Range(0, bonusValuesArray.Count);
		// With 8 segments and segment 3, the target is 360 * 6 + 3 * 45 = 2295 degrees.
		// Random.Range with ints excludes Count, so any segment from 0 to Count-1 can come up.
		float maxAngle = 360 * totalRotationCount + randomItemNumber * anglePerItem;
		StartCoroutine(SpinTheWheel(lerpTime, maxAngle));
		// The spin, close and bet buttons stay disabled until resetWheel re-enables them after the
		// claim result.
		fortuneWheelPanelView.spinButton.interactable = false;
		fortuneWheelPanelView.closeButton.closeButton.interactable = false;
		betView.setButtonInteraction(false);
	}

	private void CheckForAppliedBetValue()
	{
		if (betView.appliedBetValue >= 1)
		{
			DoSpin();
			messagesView.dynamicMessageView.renderCurrentBetGoldValue(betView.appliedBetValue);
			messagesView.dynamicMessageView.onShowDynamicMessages(FortuneWheelDynamicMessageView.DynamicMessageType.CURRENT_BET_MESSAGE);
			EffectsUpdates.BroadcastSlotMachineWheelSpin();
		}
		else
		{
			messagesView.isDynamicMessageView = true;
			messagesView.errorMessagesView.renderErrorMessage(FortuneWheelErrorMessageView.ErrorMessageType.MIN_BET_MESSAGE);
			messagesView.isErrorMessageView = true;
			EffectsUpdates.BroadcastErrorSound();
		}
	}

	private void sendChipsToServer(long chipsToSend)
	{
		GAUpdates.BroadcastFortuneMachineWon(chipsToSend * betView.appliedBetValue, betView.appliedBetValue);
		ProgressLoadingUpdates.BroadcastShowMessage();
		new FortuneWheelClaimApi().sendFortuneWheelClaimEvent(BonusChannel.claimFortuneWheelChips(chipsToSend, betView.appliedBetValue), onFortuneBonusClaimSuccess, onFortuneBonusClaimError, onFortuneBonusClaimTimeout);
		betView.resetAppliedBedValue();
	}

	public void onFortuneBonusClaimSuccess(ChannelResponse response)
	{
		ProgressLoadingUpdates.BroadcastHideMessage();
		Newtonsoft.Json.Linq.JObject data = response.data;
		// Both outcomes end the spin through isFortuneDone. Only a true success flag shows the
		// result view; otherwise the idle message and an error snackbar appear.
		if ((bool)data["success"])
		{
			messagesView.isResultView = true;
			isFortuneDone = true;
			BonusSnackbarModel model = new BonusSnackbarModel(BonusSnackbarType.FORTUNE_WHEEL_CHIPS);
			BonusUpdates.BroadcastBonusReceivedSnackbarMessage(model);
		}
		else
		{
			messagesView.isDynamicMessageView = true;
			isFortuneDone = true;
			BonusUpdates.BroadcastUnknownErrorSnackbarMessage();
		}
	}

	/// <summary>
	/// Errors and timeouts are handled the same way and differ only in log level.
	/// </summary>
	public void onFortuneBonusClaimError(ChannelResponse response)
	{
		Debug.LogError("Fortune Bonus Claim Error: " + response.data);
		messagesView.isDynamicMessageView = true;
		isFortuneDone = true;
		ProgressLoadingUpdates.BroadcastHideMessage();
		BonusUpdates.BroadcastUnknownErrorSnackbarMessage();
	}

	public void onFortuneBonusClaimTimeout(ChannelResponse response)
	{
		Debug.Log("Fortune Bonus Claim Timeout: " + response.data);
		messagesView.isDynamicMessageView = true;
		isFortuneDone = true;
		ProgressLoadingUpdates.BroadcastHideMessage();
		BonusUpdates.BroadcastUnknownErrorSnackbarMessage();
	}
}
