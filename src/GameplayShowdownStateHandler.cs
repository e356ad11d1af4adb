/*
 * Produces the "showdown" snapshot from a server response. The payload is parsed, the current
 * state is deep-copied through JSON, and the server's winners, chairs and community cards replace
 * the local ones while the current chair is cleared. Because the server's chairs overwrite the
 * local ones, the local player's hole cards are copied over from the previous state. A null state,
 * a failed response, missing showdownData or any exception gives null.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class GameplayShowdownStateHandler {
    public static SubRoomState fetchGameplayState(ChannelResponse response, SubRoomState state) {
        if (state == null) {
            // state is null here, so this returns null.
            return state;
        }

        JObject data = response.data;
        bool success = (bool)(data["success"]);

        if (success) {
            try {
                string responseString = response.data["response"].ToString();
                SubRoomGameplayShowdownData gameplayShowdownData = JsonConvert.DeserializeObject<SubRoomGameplayShowdownData>(responseString, new IsoDateTimeConverter());

                return updateState(state, gameplayShowdownData);
            } catch (Exception e) {
                Debug.LogError("Error in sub room gameplay showdown state: " + e);
                return null;
            }
        } else {
            return null;
        }
    }

    private static SubRoomState updateState(SubRoomState state, SubRoomGameplayShowdownData gameplayShowdownData) {
        try {
            if (gameplayShowdownData.showdownData == null) {
                return null;
            }

            SubRoomGameplayShowdownState gameplayShowdownState = gameplayShowdownData.showdownData;
            string stateString = JsonConvert.SerializeObject(state);
            SubRoomState showdownState = JsonConvert.DeserializeObject<SubRoomState>(stateString, new IsoDateTimeConverter());

            showdownState.winnersList = gameplayShowdownState.winners;
            showdownState.currentChair = new CurrentChair();
            showdownState.chairs = gameplayShowdownState.chairs;

            // Both checks test the same value, since showdownState is a copy of state. The index
            // is used into both the old and the new chair lists, so a shorter server list throws
            // and the catch returns null.
            if (showdownState.myChairIndex.HasValue && state.myChairIndex.HasValue) {
                Chair myChair = state.chairs[state.myChairIndex.Value];
                Chair showdownStateChair = showdownState.chairs[showdownState.myChairIndex.Value];

                if(myChair != null && showdownStateChair != null && showdownStateChair.chairInfo != null && myChair.chairInfo != null) {
                    // The previous state's cards replace whatever the server sent for the local
                    // seat.
                    showdownStateChair.chairInfo.holeCards = myChair.chairInfo.holeCards;
                    showdownState.chairs[showdownState.myChairIndex.Value] = showdownStateChair;
                }
            }

            // currentRound is forced to "showdown" rather than taken from the payload.
            showdownState.currentRound = "showdown";
            showdownState.messageType = "showdown";
            showdownState.communityCards = gameplayShowdownState.communityCards;
            return showdownState;
        } catch (Exception e) {
            Debug.LogError("Exception in new state " + e);
            return null;
        }
    }
}
