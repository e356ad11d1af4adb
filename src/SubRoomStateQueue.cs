/*
 * Buffers room states until a consumer takes them with dequeueState. queueState routes each server
 * event to its handler, which builds a new state from the message and from currentSubRoomState.
 * validateAndQueueState drops null states and states for another sub-room, flags the first one
 * accepted, enqueues it and makes it currentSubRoomState. Each handler therefore builds on the
 * last accepted state, even within one event. pause, resume and networkConnected clear the buffer
 * and reset this tracking.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

public class SubRoomStateQueue
{
    /// <summary>
    /// Pending states in arrival order; the constructor's initial state is at the head until it is
    /// dequeued.
    /// </summary>
    Queue<SubRoomState> subRoomStateQueue;
    /// <summary>
    /// True until a state is accepted; pause and networkConnected set it again, and it is copied
    /// onto the accepted state.
    /// </summary>
    bool isFirstMessage;
    /// <summary>
    /// While set, queueState drops every message after logging it.
    /// </summary>
    bool paused;

    /// <summary>
    /// Holds the last accepted state and is null until one is accepted or after pause or resume.
    /// The join, current-chair, hole-cards and big-blind handlers return null for a null base, so
    /// their messages are dropped until a state is accepted.
    /// </summary>
    SubRoomState currentSubRoomState;

    /// <summary>
    /// The initial state is only enqueued: it is not stored as currentSubRoomState and is not given
    /// the first-message flag.
    /// </summary>
    public SubRoomStateQueue(SubRoomState initialState)
    {
        subRoomStateQueue = new Queue<SubRoomState>();
        subRoomStateQueue.Enqueue(initialState);
        isFirstMessage = true;
    }

    /// <summary>
    /// Enqueues directly, bypassing the sub-room check, and leaves currentSubRoomState and
    /// isFirstMessage unchanged.
    /// </summary>
    public void queue(SubRoomState state)
    {
        subRoomStateQueue.Enqueue(state);
    }

    public void queueState(ChannelResponse response, ServerChannelEventType eventType)
    {
        Debug.Log("*****GAMEPLAYSTATE****" + response.data.ToString());
        if (paused)
        {
            return;
        }

        switch (eventType)
        {
            case ServerChannelEventType.UpdateGameplayState:
                Debug.Log("Gameplay State");
                validateAndQueueState(GameplayStateHandler.fetchGameplayState(response));
                break;
            case ServerChannelEventType.GameplayJoin:
                Debug.Log("Gameplay Join");
                validateAndQueueState(GameplayJoinStateHandler.fetchGameplayState(response, currentSubRoomState));
                break;
            case ServerChannelEventType.GameplayLeave:
                Debug.Log("Gameplay Leave");
                validateAndQueueStateList(GameplayLeaveStateHandler.fetchGameplayState(response, currentSubRoomState));
                // Each accepted state becomes currentSubRoomState before the next call is made, so
                // the round-change handler builds on the leave result and the showdown handler
                // builds on the latest accepted state.
                validateAndQueueStateList(GameplayRoundChangeStateHandler.fetchGameplayState(response, currentSubRoomState));
                validateAndQueueState(GameplayShowdownStateHandler.fetchGameplayState(response, currentSubRoomState));
                break;
            case ServerChannelEventType.GameplayCurrentChair:
                Debug.Log("Gameplay Current Chair");
                validateAndQueueState(GameplayCurrentChairStateHandler.fetchGameplayState(response, currentSubRoomState));
                break;
            case ServerChannelEventType.GameplayStartHand:
                Debug.Log("Gameplay Start Hand");
                validateAndQueueState(GameplayStartHandStateHandler.fetchGameplayState(response, currentSubRoomState));
                break;
            case ServerChannelEventType.GameplaySmallBlindBet:
                Debug.Log("Gameplay Small Blind Bet");
                validateAndQueueState(GameplaySmallBlindBetStateHandler.fetchGameplayState(response, currentSubRoomState));
                break;
            case ServerChannelEventType.GameplayHoleCards:
                Debug.Log("Gameplay Hole Cards");
                validateAndQueueState(GameplayHoleCardsStateHandler.fetchGameplayState(response, currentSubRoomState));
                break;
            case ServerChannelEventType.GameplayBigBlindBet:
                Debug.Log("Gameplay Big Blind Bet");
                validateAndQueueState(GameplayBigBlindBetStateHandler.fetchGameplayState(response, currentSubRoomState));
                // The showdown handler runs on the same response and builds on the big-blind state
                // if that one was accepted.
                validateAndQueueState(GameplayShowdownStateHandler.fetchGameplayState(response, currentSubRoomState));
                break;
            case ServerChannelEventType.GameplayRestartHand:
                Debug.Log("Gameplay Restart Hand");
                validateAndQueueState(GameplayRestartHandStateHandler.fetchGameplayState(response, currentSubRoomState));
                break;
            case ServerChannelEventType.GameplayPlayerAction:
                Debug.Log("Gameplay Player Action");
                validateAndQueueStateList(GameplayPlayerActionStateHandler.fetchGameplayState(response, currentSubRoomState));
                validateAndQueueStateList(GameplayRoundChangeStateHandler.fetchGameplayState(response, currentSubRoomState));
                validateAndQueueState(GameplayShowdownStateHandler.fetchGameplayState(response, currentSubRoomState));
                break;
            case ServerChannelEventType.GameplayTournamentOver:
                Debug.Log("Gameplay Tournament Over");
                validateAndQueueState(GameplayTournamentOverHandler.fetchGameplayState(response, currentSubRoomState));
                break;
            case ServerChannelEventType.GameplayUserWon:
                Debug.Log("Gameplay User Won");
                validateAndQueueState(GameplayUserWonHandler.fetchGameplayState(response, currentSubRoomState));
                break;
            case ServerChannelEventType.GameplayUserLost:
                Debug.Log("Gameplay User Lost");
                validateAndQueueState(GameplayUserLostHandler.fetchGameplayState(response, currentSubRoomState));
                break;
            case ServerChannelEventType.ResetPotChips:
                Debug.Log("Reset Pot Chips");
                validateAndQueueState(GameplayResetPotChipsHandler.fetchGameplayState(response, currentSubRoomState));
                break;
            // Event types not listed here are ignored.
            default:
                break;
        }
    }

    /// <summary>
    /// A null list is ignored, null entries are skipped, and each remaining state goes through the
    /// same checks in list order.
    /// </summary>
    void validateAndQueueStateList(List<SubRoomState> states)
    {
        if (states == null)
        {
            return;
        }

        foreach (SubRoomState state in states)
        {
            if (state != null)
            {
                validateAndQueueState(state);
            }
        }
    }

    void validateAndQueueState(SubRoomState state)
    {
        if (state == null)
        {
            return;
        }

        // Only states whose subRoomId equals the selected room's id are kept; the others are
        // dropped without touching currentSubRoomState or the first-message flag.
        string subRoomId = TableSelectedRoomUpdates.getSubRoomId();
        if (subRoomId != state.subRoomId)
        {
            return;
        }
        Debug.Log("Gameplay State " + JsonConvert.SerializeObject(state));
        
            // Only the first state accepted after construction, pause or networkConnected has
            // isFirstMessage set to true.
            state.isFirstMessage = isFirstMessage;
            subRoomStateQueue.Enqueue(state);
            // The object is stored as is, which is why the handlers copy it through JSON before
            // changing anything.
            currentSubRoomState = state;
            isFirstMessage = false;
        
    }

    /// <summary>
    /// Returns null when the queue is empty instead of throwing.
    /// </summary>
    public SubRoomState dequeueState()
    {
        if (subRoomStateQueue != null && subRoomStateQueue.Count > 0)
        {
            return subRoomStateQueue.Dequeue();
        }

        return null;
    }

    public int? fetchMyChairIndex()
    {
        if (currentSubRoomState == null)
        {
            return null;
        }

        return currentSubRoomState.myChairIndex;
    }

    /// <summary>
    /// Returns true only when this client's chair is known, has chair info, has chairState "active"
    /// and has no hole cards yet; anything else gives false.
    /// </summary>
    public bool shouldFetchHoleCards()
    {
        if (currentSubRoomState == null)
        {
            return false;
        }

        if (!currentSubRoomState.myChairIndex.HasValue)
        {
            return false;
        }

        if (currentSubRoomState.chairs == null)
        {
            return false;
        }
        // A myChairIndex outside the chairs list throws here.
        Chair chair = currentSubRoomState.chairs[currentSubRoomState.myChairIndex.Value];
        if (chair == null || chair.chairInfo ==null)
        {
            return false;
        }
        if(chair.chairState != "active")
        {
            return false;
        }
        if(chair.chairInfo.holeCards == null)
        {
            return true;
        }
        return false;
    }


    /// <summary>
    /// Returns null when there is no current state, otherwise the number of entries in its chairs
    /// list.
    /// </summary>
    public int? totalChairs()
    {
        if (currentSubRoomState == null)
        {
            return null;
        }

        return currentSubRoomState.chairs.Count;
    }

    /// <summary>
    /// Clears the buffer and the base state and arms the first-message flag; queueState then
    /// ignores every message until resume.
    /// </summary>
    public void pause()
    {
        currentSubRoomState = null;
        subRoomStateQueue.Clear();
        isFirstMessage = true;
        paused = true;
    }

    /// <summary>
    /// isFirstMessage is left as it was, so after pause it is still set and the next accepted state
    /// is flagged.
    /// </summary>
    public void resume()
    {
        currentSubRoomState = null;
        subRoomStateQueue.Clear();
        paused = false;
    }

    /// <summary>
    /// Clears pending states and re-arms the flag but keeps currentSubRoomState and the paused
    /// setting, so handlers still build on the last accepted state.
    /// </summary>
    public void networkConnected()
    {
        subRoomStateQueue.Clear();
        isFirstMessage = true;
    }
}
