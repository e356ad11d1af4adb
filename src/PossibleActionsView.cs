/*
 * Shows the player's action buttons when the table reports possible actions, and hides them again.
 * Awake maps each action string to its button, Start subscribes to TableView's possible-actions
 * and reconnect events, and OnDestroy removes both handlers. A null or empty list disables every
 * button. An action request id not seen before renders the listed actions, and each one is wired
 * to a callback that disables all buttons and raises the static onPossibleActionDone event.
 * Handled ids are remembered, so a repeated request does not re-enable the buttons.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// String keys for the action types; PossibleAction.action values are looked up against these to
/// find a button.
/// </summary>
public class PossibleActionType
{
    public const string bet = "bet";
    public const string call = "call";
    public const string raise = "raise";
    public const string fold = "fold";
    public const string allIn = "all_in";
    public const string check = "check";
}


/// <summary>
/// Nullable chip bounds for an action, read from the JSON keys min, max and max_bet; any of them
/// may be absent.
/// </summary>
[System.Serializable]
public class PossibleActionValueRange
{
    [Newtonsoft.Json.JsonProperty("min")] public long? min;
    [Newtonsoft.Json.JsonProperty("max")] public long? max;
    [Newtonsoft.Json.JsonProperty("max_bet")] public long? maxBet;
}

public class PossibleActionsView : MonoBehaviour
{
    // in order
    public Bet bet;
    public Call call;
    public Raise raise;
    public Fold fold;
    public Check check;
    public AllIn allIn;

    /// <summary>
    /// Filled in Awake, so Awake must run before any update is rendered.
    /// </summary>
    private Dictionary<string, PokerAction> possibleActionButtons;
    public delegate void PossibleActionDone();
    /// <summary>
    /// Raised after the player uses any rendered action, once every button is disabled; it is
    /// checked for null before being invoked.
    /// </summary>
    public static PossibleActionDone onPossibleActionDone;

    // uuid of each actionRequest
    private List<string> actionRequestIds;

    private void Awake()
    {
        actionRequestIds = new List<string>();
        possibleActionButtons = new Dictionary<string, PokerAction>();
        // Dictionary.Add throws on a duplicate key, so every action constant must stay distinct.
        possibleActionButtons.Add(PossibleActionType.bet, bet);
        possibleActionButtons.Add(PossibleActionType.call, call);
        possibleActionButtons.Add(PossibleActionType.raise, raise);
        possibleActionButtons.Add(PossibleActionType.fold, fold);
        possibleActionButtons.Add(PossibleActionType.check, check);
        possibleActionButtons.Add(PossibleActionType.allIn, allIn);
    }

    void Start()
    {
        TableView.onPossibleActions += onPossibleActionsUpdate;
        TableView.onNetworkReconnected += onNetworkReconnected;
    }

    void OnDestroy()
    {
        TableView.onPossibleActions -= onPossibleActionsUpdate;
        TableView.onNetworkReconnected -= onNetworkReconnected;
    }

    public void onNetworkReconnected()
    {
        DisableAll();
    }

    public void onPossibleActionsUpdate(string subRoomId, SelectedRoomType selectedRoomType, List<PossibleAction> possibleActions, NextHandBlindsModel nextHandBlindsModel, string actionRequestId)
    {
        RenderPossibleActions(subRoomId, selectedRoomType, possibleActions, nextHandBlindsModel, actionRequestId);
    }

    private void RenderPossibleActions(string subRoomId, SelectedRoomType selectedRoomType, List<PossibleAction> possibleActions, NextHandBlindsModel nextHandBlindsModel, string actionRequestId)
    {
        // An empty update hides all buttons even when its request id was already handled.
        if (possibleActions == null || possibleActions.Count == 0)
        {
            DisableAll();
        }
        else if (possibleActions.Count > 0 && canEnablePossibleAction(actionRequestId))
        {
            // A repeated request id falls through both branches and leaves the current button
            // state unchanged.
            EnablePossibleActions(subRoomId, selectedRoomType, possibleActions, nextHandBlindsModel, actionRequestId);
        }
    }

    private void EnablePossibleActions(string subRoomId, SelectedRoomType selectedRoomType, List<PossibleAction> possibleActions, NextHandBlindsModel nextHandBlindsModel, string actionRequestId)
    {
        Debug.Log("Enabling Possible Actions");
        // The history resets once it holds 20 ids, so the 21st request starts a fresh list holding
        // only itself, and an id older than that window would be rendered again.
        if (actionRequestIds.Count >= 20)
        {
            actionRequestIds = new List<string>();
        }
        actionRequestIds.Add(actionRequestId);
       GameplayEffectsUpdates.BroadcastShowPossibleActionsEffect();
        foreach (PossibleAction possibleAction in possibleActions)
        {
            // The indexer throws KeyNotFoundException for an action string with no matching key.
            // Buttons not listed in this update are not touched and keep the state from the last
            // DisableAll.
            PokerAction pokerAction = possibleActionButtons[possibleAction.action];
            // Every button gets the same callback, so using any action hides all of them and
            // notifies subscribers.
            pokerAction.renderAction(possibleAction, nextHandBlindsModel, subRoomId, selectedRoomType, actionRequestId, () => {
                CallAfterAction();
            });
        }
    }

    public void CallAfterAction()
    {
        Debug.Log("Called a possible Action");
        DisableAll();
        // invoke after action method, called after every user action
        if (onPossibleActionDone != null)
        {
            onPossibleActionDone();
        }
    }

    /// <summary>
    /// Used on empty updates, on reconnection and after any action.
    /// </summary>
    private void DisableAll()
    {
        Debug.Log("Disabling All Possible Actions");
        GameplayEffectsUpdates.BroadcastHidePossibleActionEffect();
        foreach (PokerAction pokerAction in possibleActionButtons.Values)
        {
            pokerAction.disableAction();
        }
    }

    private bool canEnablePossibleAction(string actionRequestId)
    {
        if (actionRequestIds.Contains(actionRequestId))
        {
            return false;
        }// request id is in the list of action request ids, not enabling possible actions

        return true;
    }
}
