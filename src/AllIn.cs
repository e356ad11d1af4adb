using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

/// <summary>
/// All-in button: shows the chips that go in and sends action:all_in with them.
/// </summary>
public class AllIn : MonoBehaviour, PokerAction
{
    // Manually updated attributes
    public Text allInAmountText;
    public Button allInButton;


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
        RenderAllInAmountText(allInAmountText, possibleAction.value);
        this.gameObject.SetActive(true);
        // Listeners are cleared first so a click cannot answer an earlier request.
        allInButton.onClick.RemoveAllListeners();
        allInButton.onClick.AddListener(delegate ()
        {
            onAllInClicked(possibleAction.value);
        });
        allInButton.onClick.AddListener(action);

        // In the tutorial the button is clickable only on the step that asks for an all-in.
        if (SceneManager.GetActiveScene().name == "GameplayTutorial")
        {
            allInButton.interactable = GameplayTutorialTableUpdates.instance.getCurrentTutorialEntity().isAllInActionRequired;
        }
    }

    /// <summary>
    /// The real game sends the all-in to the server; the tutorial only forwards it to the tutorial
    /// flow.
    /// </summary>
    private void onAllInClicked(long? chips)
    {
        if (SceneManager.GetActiveScene().name == "Gameplay")
        {
            GameplayEffectsUpdates.BroadcastPlayerAllIn();
            SubRoomChannel.allIn(subRoomId, chips, roomType, actionRequestId);
        }
        else if (SceneManager.GetActiveScene().name == "GameplayTutorial")
        {
            if (GameplayTutorialTableUpdates.instance.getCurrentTutorialEntity().isAllInActionRequired)
            {
                GameplayEffectsUpdates.BroadcastPlayerAllIn();
                GameplayTutorialTableUpdates.instance.onPossibleActionClicked(subRoomId, roomType, chips.GetValueOrDefault());
            }
        }
    }

    private void RenderAllInAmountText(Text allInAmountText, long? chips)
    {
        try
        {
            TextView.Render(allInAmountText, chips != null ? "$" + NumberWithAlphabet.Format(chips.Value) : null);
        }
        catch (NullTextLabelException)
        {
            // Do nothing if textLabels are not defined
        }
    }
}
