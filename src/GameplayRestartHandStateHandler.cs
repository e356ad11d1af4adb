/*
 * Builds the "restart_hand" snapshot from a server response. fetchGameplayState checks success and
 * deserializes the payload, then updateState deep-copies the current state through JSON and
 * overwrites it. Chairs and game status come from the server, and the per-hand fields are reset to
 * their empty values. Parse or copy failures are logged and return null.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class GameplayRestartHandStateHandler {
    public static SubRoomState fetchGameplayState(ChannelResponse response, SubRoomState state) {
        if (state == null) {
            // state is null here, so this returns null like the other guards.
            return state;
        }

        JObject data = response.data;
        // This cast runs outside the try block, so an exception from it is not caught or logged
        // here.
        bool success = (bool)(data["success"]);

        if (success) {
            try {
                string responseString = response.data["response"].ToString();
                SubRoomGameplayRestartHandState gameplayRestartHandState = JsonConvert.DeserializeObject<SubRoomGameplayRestartHandState>(responseString, new IsoDateTimeConverter());

                return updateState(state, gameplayRestartHandState);
            } catch (Exception e) {
                Debug.LogError("Error in sub room gameplay restart hand state: " + e);
                return null;
            }
        } else {
            return null;
        }
    }

    /// <summary>
    /// Fields not assigned below, such as myChairIndex and blindChairs, keep their values from the
    /// copied state.
    /// </summary>
    private static SubRoomState updateState(SubRoomState state, SubRoomGameplayRestartHandState gameplayRestartStartHandState) {
        try {
            string stateString = JsonConvert.SerializeObject(state);
            SubRoomState restartHandState = JsonConvert.DeserializeObject<SubRoomState>(stateString, new IsoDateTimeConverter());

            // The server's chair list replaces the local one wholesale, so seat indexes follow the
            // server's ordering.
            restartHandState.chairs = gameplayRestartStartHandState.chairs;            
            restartHandState.gameStatus = gameplayRestartStartHandState.gameStatus;
            restartHandState.handDealtHoleCards = false;            
            restartHandState.messageType = "restart_hand";            
            restartHandState.winnersList = null;            
            // communityCards becomes an empty list rather than null, so consumers can iterate it
            // directly.
            restartHandState.communityCards = new List<string>();
            restartHandState.playerActedChairIndex = null;
            restartHandState.joinChairIndex = null;
            restartHandState.leaveChairIndex = null;
            restartHandState.currentChair = new CurrentChair();
            restartHandState.potValue = 0;            
            restartHandState.currentRound = null;
            restartHandState.gameStateMessage = null;
            return restartHandState;
        } catch (Exception e) {
            Debug.LogError("Exception in new state " + e);
            return null;
        }
    }
}
