/*
 * Wraps the slot panel. Enabling it wires the close buttons, hides whichever button does not fit
 * the current scene and initializes the manager. It also passes profile updates and bet increases
 * to the manager's views.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SlotMachinePanelView : MonoBehaviour
{
  public CloseButtonView exitToLobbyButton;
  public CloseButtonView closeButton;
  public CanvasGroup canvasGroup;
  public SlotMachineManager slotMachineManager;
  public SlotMachineUserProfileView userProfileView;

  public void enablePanel()
  {
    gameObject.SetActive(true);
    setCloseButtonListener();

    // In the SlotMachine scene only exit-to-lobby shows; elsewhere only the close button shows,
    // which just deactivates the panel.
    if (SceneManager.GetActiveScene().name == "SlotMachine")
    {
      closeButton.gameObject.SetActive(false);
    }
    else
    {
      exitToLobbyButton.gameObject.SetActive(false);
    }

    slotMachineManager.Init(userProfileView);
  }

  public void disablePanel()
  {
    gameObject.SetActive(false);
  }

  public void showBuyChips()
  {
    slotMachineManager.betView.onIncreaseBetValue();
  }

  public void onUserProfileUpdate(UserProfile userProfile)
  {
    userProfileView.renderUserProfileView(userProfile, slotMachineManager.betView.appliedBetValue);
  }

  public void onSetCanvasGroup(bool isState)
  {
    // Convert.ToSingle maps true to 1 and false to 0, so the panel is either fully visible and
    // clickable or invisible and lets clicks pass through.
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
}
