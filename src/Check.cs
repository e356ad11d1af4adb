using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

/// <summary>
/// Check button: sends action:check. A check has no amount to show; the action's value, if the
/// server gives one, goes out as the chips.
/// </summary>
public class Check : MonoBehaviour, PokerAction
{
    // Manually updated attributes
    public Button checkButton;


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
        this.gameObject.SetActive(true);
        // Listeners are cleared first so a click cannot answer an earlier request.
        checkButton.onClick.RemoveAllListeners();
        checkButton.onClick.AddListener(delegate ()
        {
            onCheckClicked(possibleAction.value);
        });
        checkButton.onClick.AddListener(action);

        // In the tutorial the button is clickable only on the step that asks for a check.
        if (SceneManager.GetActiveScene().name == "GameplayTutorial")
        {
            checkButton.interactable = GameplayTutorialTableUpdates.instance.getCurrentTutorialEntity().isCheckActionRequired;
        }
    }

    /// <summary>
    /// The real game sends the check to the server; the tutorial only forwards it to the tutorial
    /// flow.
    /// </summary>
    private void onCheckClicked(long? chips)
    {
        if (SceneManager.GetActiveScene().name == "Gameplay")
        {
            GameplayEffectsUpdates.BroadcastPlayerCheck();
            SubRoomChannel.check(subRoomId, chips, roomType, actionRequestId);
        }
        else if (SceneManager.GetActiveScene().name == "GameplayTutorial")
        {
            if (GameplayTutorialTableUpdates.instance.getCurrentTutorialEntity().isCheckActionRequired)
            {
                GameplayEffectsUpdates.BroadcastPlayerCheck();
                GameplayTutorialTableUpdates.instance.onPossibleActionClicked(subRoomId, roomType, chips.GetValueOrDefault());
            }
        }
    }
}
