/*
 * Builds the "start_hand" snapshot. fetchGameplayState checks success and parses the payload, and
 * updateState deep-copies the state through JSON. It then takes the chairs, blind chairs,
 * next-hand blinds and game status from the server and resets every per-hand field, including the
 * pot to 0 and an empty board. Any failure is logged and returns null.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class GameplayStartHandStateHandler {
    public static SubRoomState fetchGameplayState(ChannelResponse response, SubRoomState state) {
        if(state == null) {
            return null;
        }

        JObject data = response.data;
        // This cast runs outside the try block, so an exception from it is not caught or logged
        // here.
        bool success = (bool)(data["success"]);

        if (success) {
            try {
                string responseString = response.data["response"].ToString();
                SubRoomGameplayStartHandState gameplayStartHandState = JsonConvert.DeserializeObject<SubRoomGameplayStartHandState>(responseString, new IsoDateTimeConverter());

                return updateState(state, gameplayStartHandState);
            } catch (Exception e) {
                Debug.LogError("Error in sub room gameplay start hand state: " + e);
                return null;
            }
        } else {
            return null;
        }
    }

    private static SubRoomState updateState(SubRoomState state, SubRoomGameplayStartHandState gameplayStartHandState) {
        try {
            string stateString = JsonConvert.SerializeObject(state);
            SubRoomState startHandState =  JsonConvert.DeserializeObject<SubRoomState>(stateString, new IsoDateTimeConverter());

            // The server's chair list replaces the local one wholesale, so seat indexes follow the
            // server's ordering.
            startHandState.chairs = gameplayStartHandState.chairs;
            startHandState.blindChairs = gameplayStartHandState.blindChairs;
            // The payload's nextHandBlinds is stored under the state's nextHandBlindsModel field.
            startHandState.nextHandBlindsModel = gameplayStartHandState.nextHandBlinds;
            startHandState.gameStatus = gameplayStartHandState.gameStatus;
            startHandState.handDealtHoleCards = false;            
            startHandState.messageType = "start_hand";            
            startHandState.winnersList = null;
            // An empty list rather than null lets consumers iterate the board right away.
            startHandState.communityCards = new List<string>();
            startHandState.playerActedChairIndex = null;
            startHandState.joinChairIndex = null;
            startHandState.leaveChairIndex = null;
            startHandState.currentChair = new CurrentChair();
            startHandState.potValue = 0;            
            startHandState.currentRound = null;
            startHandState.gameStateMessage = null;
            return startHandState;
        } catch (Exception e) {
            Debug.LogError("Exception in new state " + e);
            return null;
        }
    }    
}
