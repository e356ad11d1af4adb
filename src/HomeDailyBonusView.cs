/*
 * Mirrors DailyBonusController's state on the lobby button, but only while the view is enabled: it
 * subscribes in OnEnable and unsubscribes in OnDisable. Each timer tick locks the button and shows
 * the time left. The ready event unlocks it and clears the label, and a click then asks for the
 * claim panel. Until the first event arrives, the button keeps whatever state the Inspector gave
 * it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lobby daily bonus button: shows DailyBonusController's countdown and, once the bonus is ready,
/// opens the reward-claim panel for it.
/// </summary>
public class HomeDailyBonusView : MonoBehaviour
{
	public Button dailyBonusButton;
	public Text timerText;

	void OnEnable()
	{
		// DailyBonusController.instance must already exist when this view is enabled; the handlers
		// are removed in OnDisable so a hidden view stops receiving ticks.
		DailyBonusController.instance.onDailyBonusReady += onDailyBonusReady;
		DailyBonusController.instance.onDailyBonusTimerUpdate += onDailyBonusTimerUpdate;
		// Clearing first keeps exactly one click listener, however often the view is enabled
		// again.
		dailyBonusButton.onClick.RemoveAllListeners();
		dailyBonusButton.onClick.AddListener(onDailyBonusClicked);
	}

	void OnDisable()
	{
		DailyBonusController.instance.onDailyBonusReady -= onDailyBonusReady;
		DailyBonusController.instance.onDailyBonusTimerUpdate -= onDailyBonusTimerUpdate;
	}

	private void onDailyBonusReady()
	{
		dailyBonusButton.interactable = true;
		RenderTextView(timerText, null);
	}

	private void onDailyBonusTimerUpdate(long? timeLeftValue)
	{
		dailyBonusButton.interactable = false;
		// A null time left clears the label instead of formatting a value.
		RenderTextView(timerText, timeLeftValue.HasValue ? NumberToTimer.Format(timeLeftValue.Value) : null);
	}

	private void onDailyBonusClicked()
	{
		EffectsUpdates.BroadcastButtonClickSound();
		PopUpUpdates.BroadcastShowClaimRewardView(new UserRewardClaimModel(UserRewardClaimType.CLAIM_BONUS));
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
}
