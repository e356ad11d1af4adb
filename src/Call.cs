using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

/// <summary>
/// Call button: shows the amount to call and sends action:call with it.
/// </summary>
public class Call : MonoBehaviour, PokerAction
{
    // Manually updated attributes
    public Text callAmountText;
    public Button callButton;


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
        RenderCallAmountText(callAmountText, possibleAction.value);
        this.gameObject.SetActive(true);
        // Listeners are cleared first so a click cannot answer an earlier request.
        callButton.onClick.RemoveAllListeners();
        callButton.onClick.AddListener(delegate ()
        {
            onCallClicked(possibleAction.value);
        });
        callButton.onClick.AddListener(action);

        // In the tutorial the button is clickable only on the step that asks for a call.
        if (SceneManager.GetActiveScene().name == "GameplayTutorial")
        {
            callButton.interactable = GameplayTutorialTableUpdates.instance.getCurrentTutorialEntity().isCallActionRequired;
        }
    }

    /// <summary>
    /// The real game sends the call to the server; the tutorial only forwards it to the tutorial
    /// flow.
    /// </summary>
    private void onCallClicked(long? chips)
    {
        if (SceneManager.GetActiveScene().name == "Gameplay")
        {
            GameplayEffectsUpdates.BroadcastPlayerCall();
            SubRoomChannel.call(subRoomId, chips, roomType, actionRequestId);
        }
        else if (SceneManager.GetActiveScene().name == "GameplayTutorial")
        {
            if (GameplayTutorialTableUpdates.instance.getCurrentTutorialEntity().isCallActionRequired)
            {
                GameplayEffectsUpdates.BroadcastPlayerCall();
                GameplayTutorialTableUpdates.instance.onPossibleActionClicked(subRoomId, roomType, chips.GetValueOrDefault());
            }
        }
    }

    private void RenderCallAmountText(Text callAmountText, long? chips)
    {
        try
        {
            TextView.Render(callAmountText, chips != null ? "$" + NumberWithAlphabet.Format(chips.Value) : null);
        }
        catch (NullTextLabelException)
        {
            // Do nothing if textLabels are not defined
        }
    }
}
