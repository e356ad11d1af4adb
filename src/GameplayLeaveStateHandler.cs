/*
 * Turns a server report of a player leaving the table into one or two new table snapshots.
 * fetchGameplayState checks the success flag, deserializes the "response" payload and passes it to
 * updateState, which returns the list. Each snapshot is a deep copy made by serializing the
 * incoming state to JSON and reading it back, so edits land on the copy rather than on the
 * caller's state. When the round changed or showdown data arrived, a
 * "round_will_change_move_chips" snapshot is placed before the "leave" snapshot. A failed response
 * or any exception during parsing or building yields null.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class GameplayLeaveStateHandler {
    public static List<SubRoomState> fetchGameplayState(ChannelResponse response, SubRoomState state) {
        if (state == null) {
            return null;
        }

        JObject data = response.data;
        // This cast runs outside the try block, so an exception from it is not caught or logged
        // here.
        bool success = (bool)(data["success"]);

        if (success) {
            try {
                string responseString = response.data["response"].ToString();
                SubRoomGameplayLeaveState gameplayLeaveState = JsonConvert.DeserializeObject<SubRoomGameplayLeaveState>(responseString, new IsoDateTimeConverter());

                return updateState(state, gameplayLeaveState);
            } catch (Exception e) {
                Debug.LogError("Error in sub room gameplay leave state: " + e);
                return null;
            }
        } else {
            return null;
        }
    }

    private static List<SubRoomState> updateState(SubRoomState state, SubRoomGameplayLeaveState gameplayLeaveState) {
        try {
            // A null hasRoundChanged counts as false, but any non-null showdownData alone is
            // enough to take the two-snapshot path.
            if ((gameplayLeaveState.hasRoundChanged.HasValue && gameplayLeaveState.hasRoundChanged.Value) || gameplayLeaveState.showdownData != null) {
                string stateString = JsonConvert.SerializeObject(state);
                SubRoomState roundWillChangeState = JsonConvert.DeserializeObject<SubRoomState>(stateString, new IsoDateTimeConverter());
                // An empty CurrentChair means this intermediate snapshot carries no acting chair.
                roundWillChangeState.currentChair = new CurrentChair();
                roundWillChangeState.messageType = "round_will_change_move_chips";
                // The leave snapshot is built from the original state, not from
                // roundWillChangeState, and in this branch it keeps the old potValue.
                SubRoomState playerLeaveState = generatePlayerLeaveState(state, gameplayLeaveState);
                List<SubRoomState> states = new List<SubRoomState>();
                states.Add(roundWillChangeState);
                states.Add(playerLeaveState);
                return states;
            } else {
                SubRoomState playerLeaveState = generatePlayerLeaveState(state, gameplayLeaveState);                               
                // Only the single-snapshot path copies the server's currentPotValue into the
                // state.
                playerLeaveState.potValue = gameplayLeaveState.currentPotValue;
                List<SubRoomState> states = new List<SubRoomState>();
                states.Add(playerLeaveState);
                return states;
            }
        } catch (Exception e) {
            Debug.LogError("Exception in new state " + e);
            return null;
        }
    }

    /// <summary>
    /// Builds the "leave" snapshot from a JSON deep copy of state. It takes the server's current
    /// chair and keeps its possibleActions only for the local player, then empties the departed
    /// seat and clears indexes that pointed at it.
    /// </summary>
    private static SubRoomState generatePlayerLeaveState(SubRoomState state, SubRoomGameplayLeaveState gameplayLeaveState) {
        string stateString = JsonConvert.SerializeObject(state);
        SubRoomState playerLeaveState = JsonConvert.DeserializeObject<SubRoomState>(stateString, new IsoDateTimeConverter());

        playerLeaveState.currentChair = gameplayLeaveState.currentChair;

        // possibleActions survive only when myChairIndex and currentChair.index are both set and
        // equal. For example, with my seat 2 and current seat 2 they are kept, with seats 2 and 5
        // they are cleared, and if either index is missing they are cleared.
        if (playerLeaveState.currentChair != null) {
            if (!playerLeaveState.myChairIndex.HasValue) {
                playerLeaveState.currentChair.possibleActions = null;
            } else if (playerLeaveState.currentChair.index.HasValue && playerLeaveState.myChairIndex.Value != playerLeaveState.currentChair.index.Value) {
                playerLeaveState.currentChair.possibleActions = null;
            } else if (!playerLeaveState.currentChair.index.HasValue) {
                playerLeaveState.currentChair.possibleActions = null;
            }
        } else {
            // If the server sent no current chair, the previous state's current chair is carried
            // over.
            playerLeaveState.currentChair = state.currentChair;
        }

        if (gameplayLeaveState.chairIndex.HasValue) {
            // The seat becomes null but the list keeps its length, so other seat indexes stay
            // valid. An index outside the list throws, and updateState turns that into null.
            playerLeaveState.chairs[gameplayLeaveState.chairIndex.Value] = null;

            // If the leaver is the local player, myChairIndex is dropped so later snapshots no
            // longer treat any seat as the player's own.
            if (playerLeaveState.myChairIndex.HasValue && gameplayLeaveState.chairIndex.Value == playerLeaveState.myChairIndex.Value) {
                playerLeaveState.myChairIndex = null;
            }

            if (playerLeaveState.playerActedChairIndex.HasValue && gameplayLeaveState.chairIndex.Value == playerLeaveState.playerActedChairIndex.Value) {
                playerLeaveState.playerActedChairIndex = null;
            }
        }

        // This is set even when chairIndex is null, which clears any earlier leave index.
        playerLeaveState.leaveChairIndex = gameplayLeaveState.chairIndex;
        playerLeaveState.messageType = "leave";
        return playerLeaveState;
    }
}
