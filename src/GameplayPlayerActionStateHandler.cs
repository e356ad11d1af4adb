/*
 * Converts a server report of a player's betting action into one or three table snapshots.
 * fetchGameplayState checks success and deserializes the payload, and updateState chooses the
 * path. With no round change, a single "action" snapshot takes the server's pot, the current chair
 * and the acting player's new chip figures. When the round changed, it returns, in order,
 * "last_action_before_round_change", "round_will_change_move_chips" and "action". Each of these is
 * a JSON deep copy of the one before it, so later snapshots inherit earlier edits while staying
 * separate objects. Parse or build failures are logged and give null.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class GameplayPlayerActionStateHandler : MonoBehaviour {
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
                SubRoomGameplayPlayerActionState gameplayPlayerActionState = JsonConvert.DeserializeObject<SubRoomGameplayPlayerActionState>(responseString, new IsoDateTimeConverter());
                return updateState(state, gameplayPlayerActionState);
            } catch (Exception e) {
                Debug.LogError("Error in sub room gameplay player action state: " + e);
                return null;
            }
        } else {
            return null;
        }
    }

    private static List<SubRoomState> updateState(SubRoomState state, SubRoomGameplayPlayerActionState gameplayPlayerActionState) {
        try {
            // A null hasRoundChanged is treated as false and takes the single-snapshot path.
            if (gameplayPlayerActionState.hasRoundChanged.HasValue && gameplayPlayerActionState.hasRoundChanged.Value) {
                string stateString = JsonConvert.SerializeObject(state);
                SubRoomState lastActionState = JsonConvert.DeserializeObject<SubRoomState>(stateString, new IsoDateTimeConverter());

                // Unlike generatePlayerActionState, this path also copies lastRoundContribution
                // for the acting chair.
                if (gameplayPlayerActionState.chair.chairIndex.HasValue) {
                    lastActionState.playerActedChairIndex = gameplayPlayerActionState.chair.chairIndex;

                    // An index outside chairs, or a null chair object in the payload, throws, and
                    // the catch below turns that into a null result.
                    Chair chair = lastActionState.chairs[gameplayPlayerActionState.chair.chairIndex.Value];

                    if (chair != null && chair.chairInfo != null) {
                        ChairPlayer chairPlayer = chair.chairInfo;
                        chairPlayer.chips = gameplayPlayerActionState.chair.currentChips;
                        chairPlayer.roundContribution = gameplayPlayerActionState.chair.roundContribution;
                        chairPlayer.lastRoundContribution = gameplayPlayerActionState.chair.lastRoundContribution;
                        chairPlayer.lastAction = gameplayPlayerActionState.chair.lastAction;
                        chair.chairInfo = chairPlayer;

                        // Only a "fold" action changes chairState; every other action leaves the
                        // seat's state as it was.
                        if(gameplayPlayerActionState.action == "fold") {
                            chair.chairState = "folded";
                        }
                    }

                    lastActionState.chairs[gameplayPlayerActionState.chair.chairIndex.Value] = chair;
                }

                // An empty CurrentChair means no seat is acting in this snapshot.
                lastActionState.currentChair = new CurrentChair();
                lastActionState.messageType = "last_action_before_round_change";

                string lastActionStateString = JsonConvert.SerializeObject(lastActionState);
                // This is copied after the chair update, so the move-chips snapshot already shows
                // the acted player's chips and fold.
                SubRoomState roundWillChangeState = JsonConvert.DeserializeObject<SubRoomState>(lastActionStateString, new IsoDateTimeConverter());
                roundWillChangeState.messageType = "round_will_change_move_chips";                
                // Passing false keeps the old pot and an empty current chair. The same chair
                // values are written again, which leaves them unchanged.
                SubRoomState playerActionState = generatePlayerActionState(roundWillChangeState, gameplayPlayerActionState, false);
                List<SubRoomState> states = new List<SubRoomState>();
                states.Add(lastActionState);
                states.Add(roundWillChangeState);
                states.Add(playerActionState);
                return states;
            } else {
                // Passing true takes the pot and the current chair from the server.
                SubRoomState playerActionState = generatePlayerActionState(state, gameplayPlayerActionState, true);
                List<SubRoomState> states = new List<SubRoomState>();
                states.Add(playerActionState);
                return states;
            }
        } catch (Exception e) {
            Debug.LogError("Exception in new state " + e);
            return null;
        }
    }

    /// <summary>
    /// Copies state through JSON, optionally applies the server's pot and current chair, then
    /// writes the acting player's chips, round contribution and last action into their seat.
    /// possibleActions is cleared unless the current chair is the local player's. For example, with
    /// my seat 3 and current seat 3 they are kept, and with current seat 1 they are cleared.
    /// </summary>
    private static SubRoomState generatePlayerActionState(SubRoomState state, SubRoomGameplayPlayerActionState gameplayPlayerActionState, bool shouldPutPotValueAndCurrentChair) {
        string stateString = JsonConvert.SerializeObject(state);
        SubRoomState playerActionState = JsonConvert.DeserializeObject<SubRoomState>(stateString, new IsoDateTimeConverter());

        if (shouldPutPotValueAndCurrentChair) {            
            playerActionState.potValue = gameplayPlayerActionState.currentPotValue;
            playerActionState.currentChair = gameplayPlayerActionState.currentChair;

            if (playerActionState.currentChair != null) {
                if (!playerActionState.myChairIndex.HasValue) {
                    playerActionState.currentChair.possibleActions = null;
                } else if (playerActionState.currentChair.index.HasValue && playerActionState.myChairIndex.Value != playerActionState.currentChair.index.Value) {
                    playerActionState.currentChair.possibleActions = null;
                } else if (!playerActionState.currentChair.index.HasValue) {
                    playerActionState.currentChair.possibleActions = null;
                }
            } else {
                // A missing current chair becomes an empty one, so later code can read this
                // snapshot's currentChair without a null check.
                playerActionState.currentChair = new CurrentChair();
            }
        } else {
            playerActionState.currentChair = new CurrentChair();
        }

        // lastRoundContribution is not touched here; only the round-change path sets it.
        if (gameplayPlayerActionState.chair.chairIndex.HasValue) {
            playerActionState.playerActedChairIndex = gameplayPlayerActionState.chair.chairIndex;

            Chair chair = playerActionState.chairs[gameplayPlayerActionState.chair.chairIndex.Value];

            if (chair != null && chair.chairInfo != null) {
                ChairPlayer chairPlayer = chair.chairInfo;
                chairPlayer.chips = gameplayPlayerActionState.chair.currentChips;
                chairPlayer.roundContribution = gameplayPlayerActionState.chair.roundContribution;                
                chairPlayer.lastAction = gameplayPlayerActionState.chair.lastAction;
                chair.chairInfo = chairPlayer;

                if (gameplayPlayerActionState.action == "fold") {
                    chair.chairState = "folded";
                }
            }

            playerActionState.chairs[gameplayPlayerActionState.chair.chairIndex.Value] = chair;
        }

        playerActionState.messageType = "action";        
        return playerActionState;
    }        
}
