/*
 * Opens and closes the fortune wheel panel and routes its buttons to the wheel manager.
 * enablePanel activates the panel and runs Init with the bonus model taken from the main model.
 * Init wires the close and spin buttons, then initialises the manager, which sets up the bet view
 * and lights.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FortuneWheelPanelView : MonoBehaviour
{
	public CloseButtonView exitToLobbyButton;
	public CloseButtonView closeButton;
	public Button spinButton;
	public CanvasGroup canvasGroup;
	public FortuneWheelManager fortuneWheelManager;
	public FortuneWheelUserProfileView userProfileView;

	public void enablePanel()
	{
		base.gameObject.SetActive(true);
		UserFortuneWheelBonusModel userFortuneWheelBonusModel = MainUpdates.instance.mainModel.userBonusModel.userFortuneWheelBonusModel;
		Init(userFortuneWheelBonusModel);
	}

	public void showBuyChips()
	{
		// Reuses the increase step, so it raises the bet while golds remain and opens the
		// not-enough-golds popup once they run out.
		fortuneWheelManager.betView.onIncreaseBetValue();
	}

	public void disablePanel()
	{
		base.gameObject.SetActive(false);
	}

	private void Init(UserFortuneWheelBonusModel userFortuneWheelBonusModel)
	{
		setCloseButtonListener();
		// Only one close control is shown: the exit-to-lobby button in the FortuneWheel scene, and
		// the panel close button elsewhere.
		if (SceneManager.GetActiveScene().name == "FortuneWheel")
		{
			closeButton.gameObject.SetActive(false);
		}
		else
		{
			exitToLobbyButton.gameObject.SetActive(false);
		}
		setSpinButtonListener();
		fortuneWheelManager.Init(userProfileView, userFortuneWheelBonusModel);
	}

	public void onUserProfileUpdate(UserProfile userProfile)
	{
		// Passing the current bet makes the shown golds exclude the gold already staked.
		userProfileView.renderUserProfileView(userProfile, fortuneWheelManager.betView.appliedBetValue);
	}

	public void onSetCanvasGroup(bool isState)
	{
		canvasGroup.alpha = Convert.ToSingle(isState);
		canvasGroup.blocksRaycasts = isState;
	}

	private void setCloseButtonListener()
	{
		exitToLobbyButton.renderCloseButtonView(onExitToLobbyClicked);
		closeButton.renderCloseButtonView(onCloseClicked);
	}

	private void onExitToLobbyClicked()
	{
		SceneManager.LoadScene("Home");
	}

	private void onCloseClicked()
	{
		disablePanel();
	}

	private void setSpinButtonListener()
	{
		spinButton.onClick.RemoveAllListeners();
		spinButton.onClick.AddListener(onSpinClicked);
	}

	public void onSpinClicked()
	{
		fortuneWheelManager.StartSpinningWheel();
	}
}
