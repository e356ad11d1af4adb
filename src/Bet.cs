using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

/// <summary>
/// Bet button: shows the amount to bet and sends action:bet with it.
/// </summary>
public class Bet : MonoBehaviour, PokerAction
{
    // Manually updated attributes
    public Text betAmountText;
    public Button betButton;


    private string subRoomId;
    private SelectedRoomType roomType;
    private string actionRequestId;


    public void disableAction()
    {
        this.gameObject.SetActive(false);
    }

    public void renderAction(PossibleAction possibleAction, NextHandBlindsModel nextHandBlindsModel, string subRoomId, SelectedRoomType roomType, string actionRequestId, UnityAction action)
    {
        this.actionRequestId = actionRequestId;
        this.subRoomId = subRoomId;
        this.roomType = roomType;
        RenderBetAmountText(betAmountText, possibleAction.value);
        this.gameObject.SetActive(true);
        // Listeners are cleared first so a click cannot answer an earlier request.
        betButton.onClick.RemoveAllListeners();
        betButton.onClick.AddListener(delegate ()
        {
            onBetClicked(possibleAction.value);
        });
        betButton.onClick.AddListener(action);

        // In the tutorial the button is clickable only on the step that asks for a bet.
        if (SceneManager.GetActiveScene().name == "GameplayTutorial")
        {
            betButton.interactable = GameplayTutorialTableUpdates.instance.getCurrentTutorialEntity().isBetActionRequired;
        }
    }

    /// <summary>
    /// The real game sends the bet to the server; the tutorial only forwards it to the tutorial
    /// flow.
    /// </summary>
    private void onBetClicked(long? chips)
    {
        if (SceneManager.GetActiveScene().name == "Gameplay")
        {
            GameplayEffectsUpdates.BroadcastPlayerBet();
            SubRoomChannel.bet(subRoomId, chips, roomType, actionRequestId);
        }
        else if (SceneManager.GetActiveScene().name == "GameplayTutorial")
        {
            if (GameplayTutorialTableUpdates.instance.getCurrentTutorialEntity().isBetActionRequired)
            {
                GameplayEffectsUpdates.BroadcastPlayerBet();
                GameplayTutorialTableUpdates.instance.onPossibleActionClicked(subRoomId, roomType, chips.GetValueOrDefault());
            }
        }
    }

    private void RenderBetAmountText(Text betAmountText, long? chips)
    {
        try
        {
            TextView.Render(betAmountText, chips != null ? "$" + NumberWithAlphabet.Format(chips.Value) : null);
        }
        catch (NullTextLabelException)
        {
            // Do nothing if textLabels are not defined
        }
    }
}
