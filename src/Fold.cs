using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

/// <summary>
/// Fold button: sends action:fold, which carries no chips.
/// </summary>
public class Fold : MonoBehaviour, PokerAction
{
    // Manually updated attributes
    public Button foldButton;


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
        foldButton.onClick.RemoveAllListeners();
        foldButton.onClick.AddListener(onFoldClicked);
        foldButton.onClick.AddListener(action);

        // In the tutorial the button is clickable only on the step that asks for a fold.
        if (SceneManager.GetActiveScene().name == "GameplayTutorial")
        {
            foldButton.interactable = GameplayTutorialTableUpdates.instance.getCurrentTutorialEntity().isFoldActionRequired;
        }
    }

    /// <summary>
    /// The real game sends the fold to the server; the tutorial only forwards it to the tutorial
    /// flow, with no chips.
    /// </summary>
    private void onFoldClicked()
    {
        if (SceneManager.GetActiveScene().name == "Gameplay")
        {
            GameplayEffectsUpdates.BroadcastPlayerFold();
            SubRoomChannel.fold(subRoomId, roomType, actionRequestId);
        }
        else if (SceneManager.GetActiveScene().name == "GameplayTutorial")
        {
            if (GameplayTutorialTableUpdates.instance.getCurrentTutorialEntity().isFoldActionRequired)
            {
                GameplayEffectsUpdates.BroadcastPlayerFold();
                GameplayTutorialTableUpdates.instance.onPossibleActionClicked(subRoomId, roomType, 0);
            }
        }
    }
}
