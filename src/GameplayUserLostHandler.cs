/*
 * On a successful response, returns a JSON deep copy of the state with myChairIndex cleared, and
 * with playerActedChairIndex also cleared when it pointed at the local seat. Otherwise it returns
 * null, and the payload is never read.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;
using UnityEngine;

public class GameplayUserLostHandler {
    public static SubRoomState fetchGameplayState(ChannelResponse response, SubRoomState state) {
        if (state == null) {
            return null;
        }

        JObject data = response.data;
        bool success = (bool)(data["success"]);

        if (success) {            
            string stateString = JsonConvert.SerializeObject(state);
            SubRoomState resetState = JsonConvert.DeserializeObject<SubRoomState>(stateString, new IsoDateTimeConverter());

            // This must run before myChairIndex is cleared, because the comparison needs it.
            if (resetState.myChairIndex.HasValue && resetState.playerActedChairIndex.HasValue && resetState.myChairIndex.Value == resetState.playerActedChairIndex.Value) {
                resetState.playerActedChairIndex = null;
            }

            resetState.myChairIndex = null;            
            return resetState;
        } else {
            return null;
        }
    }
}
