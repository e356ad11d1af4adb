/*
 * On a successful response, returns a JSON deep copy of the state reset to an empty table.
 * myChairIndex, the hand fields, the pot and the blind chairs are cleared, and the chair list is
 * rebuilt as empty seats sized to the room. A null state or a failed response gives null, and the
 * payload is never read.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;
using UnityEngine;

public class GameplayUserWonHandler {
    public static SubRoomState fetchGameplayState(ChannelResponse response, SubRoomState state) {
        if (state == null) {
            return null;
        }        

        JObject data = response.data;
        bool success = (bool)(data["success"]);

        if (success) {            
            string stateString = JsonConvert.SerializeObject(state);
            SubRoomState resetState = JsonConvert.DeserializeObject<SubRoomState>(stateString, new IsoDateTimeConverter());            
            // Clearing myChairIndex means no seat is treated as the local player's in this
            // snapshot.
            resetState.myChairIndex = null;
            resetState.handDealtHoleCards = false;            
            resetState.winnersList = null;
            resetState.communityCards = new List<string>();
            resetState.playerActedChairIndex = null;
            resetState.joinChairIndex = null;
            resetState.leaveChairIndex = null;
            resetState.currentChair = new CurrentChair();
            resetState.potValue = 0;            
            resetState.currentRound = null;
            resetState.gameStateMessage = null;
            resetState.blindChairs = new BlindChairs();
            List<Chair> chairStates = new List<Chair>();
            // One null entry is added per seat. For example, a room of 9 gives nine nulls, and
            // zero or below gives an empty list.
            int maxPlayersInRoom = TableSelectedRoomUpdates.getMaxPlayersInRoom();

            for (int i = 0; i < maxPlayersInRoom; i++) {
                chairStates.Add(null);
            }

            resetState.chairs = chairStates;            
            return resetState;
        } else {
            return null;
        }
    }
}
