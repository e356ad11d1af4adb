using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

/// <summary>
/// A betting action's button (check, fold, call, bet, all-in): shows the amount where the action has
/// one and, once clicked, answers the request it was rendered for. The real game sends the action to
/// the server; the tutorial only forwards it to the tutorial flow, and there the button is clickable
/// only on the step that asks for that action.
/// </summary>
public abstract class PokerActionButton : MonoBehaviour, PokerAction
{
    protected string subRoomId;
    protected SelectedRoomType roomType;
    protected string actionRequestId;

    protected abstract Button button { get; }

    /// <summary>The label showing the amount; none for an action without one.</summary>
    protected virtual Text amountText { get { return null; } }

    /// <summary>The chips the action goes out with: the offered value.</summary>
    protected virtual long? chipsOf(PossibleAction possibleAction) { return possibleAction.value; }

    protected abstract bool isRequiredAt(GameplayTutorialEntity step);

    protected abstract void broadcastEffect();

    protected abstract void send(long? chips);

    public void disableAction()
    {
        this.gameObject.SetActive(false);
    }

    public void renderAction(PossibleAction possibleAction, NextHandBlindsModel nextHandBlindsModel, string subRoomId, SelectedRoomType roomType, string actionRequestId, UnityAction action)
    {
        this.actionRequestId = actionRequestId;
        this.subRoomId = subRoomId;
        this.roomType = roomType;
        if (amountText != null) RenderAmountText(possibleAction.value);
        this.gameObject.SetActive(true);
        // Listeners are cleared first so a click cannot answer an earlier request.
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(delegate ()
        {
            onClicked(chipsOf(possibleAction));
        });
        button.onClick.AddListener(action);

        if (SceneManager.GetActiveScene().name == SceneConstants.GAMEPLAY_TUTORIAL_SCENE)
        {
            button.interactable = isRequiredAt(GameplayTutorialTableUpdates.instance.getCurrentTutorialEntity());
        }
    }

    private void onClicked(long? chips)
    {
        if (SceneManager.GetActiveScene().name == SceneConstants.GAMEPLAY_SCENE)
        {
            broadcastEffect();
            send(chips);
        }
        else if (SceneManager.GetActiveScene().name == SceneConstants.GAMEPLAY_TUTORIAL_SCENE)
        {
            if (isRequiredAt(GameplayTutorialTableUpdates.instance.getCurrentTutorialEntity()))
            {
                broadcastEffect();
                GameplayTutorialTableUpdates.instance.onPossibleActionClicked(subRoomId, roomType, chips.GetValueOrDefault());
            }
        }
    }

    private void RenderAmountText(long? chips)
    {
        try
        {
            TextView.Render(amountText, chips != null ? "$" + NumberWithAlphabet.Format(chips.Value) : null);
        }
        catch (NullTextLabelException)
        {
            // Do nothing if textLabels are not defined
        }
    }
}
