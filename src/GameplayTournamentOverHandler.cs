/*
 * On a successful tournament-over response, returns a JSON deep copy of the state cleared back to
 * an empty table. The local seat, the hand fields, the pot and the blind chairs are all reset, and
 * the chair list is rebuilt with only empty seats. A null state or a failed response gives null,
 * and the payload is never read.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class GameplayTournamentOverHandler {
    public static SubRoomState fetchGameplayState(ChannelResponse response, SubRoomState state) {
        if (state == null) {
            return null;
        }

        JObject data = response.data;
        bool success = (bool)(data["success"]);

        if (success) {            
            string stateString = JsonConvert.SerializeObject(state);
            SubRoomState resetState = JsonConvert.DeserializeObject<SubRoomState>(stateString, new IsoDateTimeConverter());            
            // Clearing myChairIndex means no seat is treated as the local player's after this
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
            // The new chair list gets one null entry per seat. For example, a room of 6 gives six
            // nulls, and a value of zero or below gives an empty list.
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
