/*
 * Applies a small blind bet to the table. fetchGameplayState checks success and parses the
 * payload, then updateState deep-copies the state through JSON and writes in the server's pot and
 * the posting player's chips, round contribution and last action. The result is one
 * "small_blind_bet" snapshot, or null on a failed response or any exception.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class GameplaySmallBlindBetStateHandler {
    public static SubRoomState fetchGameplayState(ChannelResponse response, SubRoomState state) {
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
                SubRoomGameplaySmallBlindBetState gameplaySmallBlindState = JsonConvert.DeserializeObject<SubRoomGameplaySmallBlindBetState>(responseString, new IsoDateTimeConverter());
                return updateState(state, gameplaySmallBlindState);
            } catch (Exception e) {
                Debug.LogError("Error in sub room gameplay small blind state: " + e);
                return null;
            }
        } else {
            return null;
        }
    }

    private static SubRoomState updateState(SubRoomState state, SubRoomGameplaySmallBlindBetState gameplaySmallBlindState) {
        try {
            string stateString = JsonConvert.SerializeObject(state);
            SubRoomState smallBindState = JsonConvert.DeserializeObject<SubRoomState>(stateString, new IsoDateTimeConverter());
            // The pot is replaced even when no chair index is given.
            smallBindState.potValue = gameplaySmallBlindState.currentPotValue;

            // Without a chair index, only the pot and the message type change.
            if (gameplaySmallBlindState.chair.chairIndex.HasValue) {
                smallBindState.playerActedChairIndex = gameplaySmallBlindState.chair.chairIndex;
                // An out-of-range index, or a null chair object in the payload, throws and yields
                // null through the catch.
                Chair chair = smallBindState.chairs[gameplaySmallBlindState.chair.chairIndex.Value];

                if (chair != null && chair.chairInfo != null) {
                    ChairPlayer chairPlayer = chair.chairInfo;
                    // lastRoundContribution and chairState are left unchanged for the blind.
                    chairPlayer.chips = gameplaySmallBlindState.chair.currentChips;                    
                    chairPlayer.roundContribution = gameplaySmallBlindState.chair.roundContribution;
                    chairPlayer.lastAction = gameplaySmallBlindState.chair.lastAction;
                    chair.chairInfo = chairPlayer;
                }

                smallBindState.chairs[gameplaySmallBlindState.chair.chairIndex.Value] = chair;
            }
            
            smallBindState.messageType = "small_blind_bet";
            return smallBindState;
        } catch (Exception e) {
            Debug.LogError("Exception in new state " + e);
            return null;
        }
    }
}
