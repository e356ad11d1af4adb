/*
 * Sends incoming table messages out to subscribers of the static delegates declared below.
 * renderTable takes one sub-room state and creates the chairs view on first use from a prefab
 * chosen by the table's player count. It then raises, in a fixed order, the community cards, pot,
 * winners, dealer, possible actions, game state text, additional action, tip dealer and current
 * player events. The shared isShowdown flag is set once a "showdown" message has rendered, and
 * later renders are skipped until something clears it. isRenderingTable is true from the start of
 * a render until a delayed Invoke clears it, and Reset or onTournamentOver ask Update to cancel
 * pending invokes.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;


public class TableView : MonoBehaviour
{
    /// <summary>
    /// Each static delegate is an event slot shared by all instances, and each public method raises
    /// one only after a null check, because invoking a delegate with no subscribers would throw.
    /// </summary>
    public delegate void DealerGirl(ChairsRenderingData chairsRenderingData);
    public static DealerGirl onDealerGirl;

    public delegate void AdditionalAction(string roomId, bool isRoomFull, string subRoomId, string roomStatus, SelectedRoomType roomType, int? myChairIndex, bool isChairEmpty);
    public static AdditionalAction onAdditionalAction;

    public delegate void GameplayTimedout();
    public static GameplayTimedout onGameplayTimedout;

    public delegate void GameplayJoiningBack();
    public static GameplayJoiningBack onGameplayJoiningBack;

    public delegate void GameplayPause();
    public static GameplayPause onGameplayPause;

    public delegate void NetworkReconnected();
    public static NetworkReconnected onNetworkReconnected;

    public delegate void GameStateMessage(string messsage);
    public static GameStateMessage onGameStateMessage;

    public delegate void PotValue(string gameStatus, long? potValue);
    public static PotValue onPotValue;

    public delegate void PossibleActions(string subRoomId, SelectedRoomType roomType, List<PossibleAction> possibleActions, NextHandBlindsModel nextHandsBlindsModel, string actionRequestId);
    public static PossibleActions onPossibleActions;

    public delegate void CommunityCards(SubRoomState state);
    public static CommunityCards onCommunityCards;

    public delegate void ChatMessageReceived(ServerChat chatMessage);
    public static ChatMessageReceived onChatMessageReceived;

    public delegate void EmojiMessageRecieved(ServerEmojiMessage emojiMessage);
    public static EmojiMessageRecieved onEmojiMessageRecieved;

    public delegate void TipDealerMessageReceived(TipDealerMessage tipDealerMessage);
    public static TipDealerMessageReceived onTipDealerMessageReceived;

    public delegate void GiftMessageRecieved(GiftRecievedMessage giftRecievedMessage);
    public static GiftMessageRecieved onGiftMessageRecieved;

    public delegate void WinnersList(List<WinnerChairModel> winners);
    public static WinnersList onWinnersList;

    public delegate void TipDealer(string subRoomId, SelectedRoomType roomType);
    public static TipDealer onTipDealer;

    public delegate void CurrentPlayerGameState(SubRoomState state, ChairsRenderingData chairsRenderingData);
    public static CurrentPlayerGameState onCurrentPlayerGameState;

    [HideInInspector] public ChairsView chairsView;
    public Button exitToLobbyButton;
    /// <summary>
    /// Set true when a render starts and cleared by ResetIsRenderingTable after the delay from
    /// timeToResetIsRenderingTable, so it stays true for 1 second after community cards and for a 0
    /// delay otherwise.
    /// </summary>
    public bool isRenderingTable = false;
    /// <summary>
    /// Set by Reset and onTournamentOver; the next Update consumes it and cancels every pending
    /// Invoke on this component, including a queued ResetIsRenderingTable.
    /// </summary>
    private bool shouldCancelAllInvoke = false;

    public Transform chairsViewParentTransform;

    /// <summary>
    /// While true, renderTable does nothing except the pot reset; timeouts, pauses, reconnects,
    /// joining back, Reset, tournament over and a restart_hand message each clear it.
    /// </summary>
    private bool isShowdown;

    void Update()
    {
        if (shouldCancelAllInvoke)
        {
            CancelInvoke();
            shouldCancelAllInvoke = false;
        }
    }


    public void onChatMessage(ServerChat chatMessage)
    {
        if (onChatMessageReceived != null)
        {
            onChatMessageReceived(chatMessage);
        }
    }

    public void onEmojiMessage(ServerEmojiMessage emojiMessage)
    {
        if (onEmojiMessageRecieved != null)
        {
            onEmojiMessageRecieved(emojiMessage);
        }
    }

    public void onTipDealerMessage(TipDealerMessage tipDealerMessage)
    {
        if (onTipDealerMessageReceived != null)
        {
            onTipDealerMessageReceived(tipDealerMessage);
        }
    }

    public void onGiftRecievedMessage(GiftRecievedMessage giftRecievedMessage)
    {
        if (onGiftMessageRecieved != null)
        {
            onGiftMessageRecieved(giftRecievedMessage);
        }
    }

    /// <summary>
    /// Timeout, pause and reconnect clear the showdown latch so the next state renders, but they
    /// leave isRenderingTable and pending invokes as they are.
    /// </summary>
    public void onGameplayTimedoutMessage()
    {
        isShowdown = false;
        if (onGameplayTimedout != null)
        {
            onGameplayTimedout();
        }
    }

    public void onGameplayPauseMessage()
    {
        isShowdown = false;
        if (onGameplayPause != null)
        {
            onGameplayPause();
        }
    }

    public void onNetworkReconnectedMessage()
    {
        isShowdown = false;
        if (onNetworkReconnected != null)
        {
            onNetworkReconnected();
        }
    }

    /// <summary>
    /// Expects a non-null state whose currentChair is non-null, because its possible actions and
    /// action request id are read when raising onPossibleActions.
    /// </summary>
    public void renderTable(SubRoomState state, SelectedRoomType roomType, int maxPlayersCount)
    {
        Debug.Log("Rendering a Queued Message for sub room: " + state.subRoomId);

        // Clears the latch before the showdown check below, so the restart message itself is
        // rendered.
        if (state.messageType == "restart_hand" && isShowdown)
        {
            isShowdown = false;
        }

        // Runs ahead of the showdown check so the pot still updates while other rendering is
        // blocked; when not in showdown this message raises onPotValue a second time further down.
        if (state.messageType == "reset_pot_chips_after_showdown")
        {
            if (onPotValue != null)
            {
                onPotValue(state.gameStatus, state.potValue);
            }
        }

        if (isShowdown)
        {
            return;
        }

        Debug.Log("Will render the message");
        isRenderingTable = true;
        var roomId = state.roomId;
        var subRoomId = state.subRoomId;
        ChairsRenderingData chairsRenderingData = new ChairsRenderingData(roomId, subRoomId, state);
        // Chair views are updated before any of the events below are raised.
        getCurrentChairViewAccordingToTableCount(chairsRenderingData, maxPlayersCount);

        if (onCommunityCards != null)
        {
            onCommunityCards(state);
        }

        if (onPotValue != null)
        {
            onPotValue(state.gameStatus, state.potValue);
        }

        // Pot reset messages update the pot but do not announce winners again.
        if (onWinnersList != null && state.messageType != "reset_pot_chips_after_showdown")
        {
            onWinnersList(state.winnersList);
        }

        if (onDealerGirl != null)
        {
            onDealerGirl(chairsRenderingData);
        }

        if (onPossibleActions != null)
        {
            onPossibleActions(subRoomId, roomType, state.currentChair.possibleActions, state.nextHandBlindsModel, state.currentChair.actionRequestId);
        }

        if (onGameStateMessage != null)
        {
            onGameStateMessage(state.gameStateMessage);
        }

        if (onAdditionalAction != null)
        {
            onAdditionalAction(roomId, (checkIfRoomFull(state.chairs, maxPlayersCount)), subRoomId, state.gameStatus, roomType, state.myChairIndex, isChairEmpty(chairsRenderingData));
        }

        if (onTipDealer != null)
        {
            onTipDealer(subRoomId, roomType);
        }

        if (onCurrentPlayerGameState != null)
        {
            onCurrentPlayerGameState(state, chairsRenderingData);
        }

        // Example: "last_action_before_round_change" keeps isRenderingTable true for 1 second,
        // while "showdown" uses a delay of 0.
        Invoke("ResetIsRenderingTable", timeToResetIsRenderingTable(state.messageType));

        // The latch is set only after every event has fired, so the showdown message renders fully
        // and only the messages after it are skipped.
        if (state.messageType == "showdown" && !isShowdown)
        {
            isShowdown = true;
        }
    }

    /// <summary>
    /// Counts non-null seats and requires an exact match: chairs [A, null, B] with maxPlayersCount
    /// 3 gives 2, so the result is false; a null list also gives false.
    /// </summary>
    private bool checkIfRoomFull(List<Chair> chairs, int maxPlayersCount)
    {
        if (chairs == null) { return false; }
        int chairsCount = 0;
        foreach (Chair chair in chairs)
        {
            if (chair != null)
            {
                chairsCount++;
            }
        }

        return (chairsCount == maxPlayersCount);
    }

    private void ResetIsRenderingTable()
    {
        isRenderingTable = false;
    }

    /// <summary>
    /// Example: maxPlayersCount 6 loads "Chairs/ChairsViewWith6Players". Only the first call
    /// creates the view, so later calls reuse it even if the count differs.
    /// </summary>
    private void getCurrentChairViewAccordingToTableCount(ChairsRenderingData chairsRenderingData, int maxPlayersCount)
    {
        if (chairsView == null)
        {
            string bundlePath = "Chairs/ChairsViewWith" + maxPlayersCount + "Players";

            GameObject chairsViewInstance;

            chairsViewInstance = Instantiate(Resources.Load(bundlePath)) as GameObject;
            chairsViewInstance.name = "ChairsView";

            chairsView = chairsViewInstance.GetComponent<ChairsView>();

            chairsView.transform.localPosition = Vector3.zero;
            // Passing false keeps the local position just set instead of recomputing it against
            // the parent.
            chairsView.transform.SetParent(chairsViewParentTransform, false);
            chairsView.transform.localScale = Vector3.one;

        }
        chairsView.onChairsUpdate(chairsRenderingData);
    }

    /// <summary>
    /// Does the same as Reset: invokes are cancelled on the next Update and both flags are cleared
    /// at once.
    /// </summary>
    public void onTournamentOver()
    {
        shouldCancelAllInvoke = true;
        isShowdown = false;
        isRenderingTable = false;
    }

    public void Reset()
    {
        shouldCancelAllInvoke = true;
        isShowdown = false;
        isRenderingTable = false;
    }

    /// <summary>
    /// Unlike the timeout and pause handlers, this also clears isRenderingTable, but it does not
    /// cancel a pending reset invoke.
    /// </summary>
    public void BroadcastGameplayJoiningBack()
    {
        isShowdown = false;
        isRenderingTable = false;
        if (onGameplayJoiningBack != null)
        {
            onGameplayJoiningBack();
        }
    }

    /// <summary>
    /// Returns true at the first null seat; an empty chairs list gives false.
    /// </summary>
    private bool isChairEmpty(ChairsRenderingData chairsRenderingData)
    {
        for (int index = 0; index < chairsRenderingData.chairs.Count; index++)
        {
            if (chairsRenderingData.chairs[index] == null)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Delay in seconds before isRenderingTable is cleared.
    /// </summary>
    private float timeToResetIsRenderingTable(string messageType)
    {
        switch(messageType)
        {
            case "community_cards":
                return 1;

            case "last_action_before_round_change":
                return 1;

            default:
                return 0;
        }
    }
}
