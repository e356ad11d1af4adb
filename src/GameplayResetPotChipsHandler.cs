/*
 * Returns a JSON deep copy of the state with the pot at 0, the winners cleared and message type
 * "reset_pot_chips_after_showdown"; the response is never read, so only a null state gives null.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;
using UnityEngine;

public class GameplayResetPotChipsHandler : MonoBehaviour {
    public static SubRoomState fetchGameplayState(ChannelResponse response, SubRoomState state) {
        if (state == null) {
            return null;
        }        

        string stateString = JsonConvert.SerializeObject(state);
        SubRoomState resetState = JsonConvert.DeserializeObject<SubRoomState>(stateString, new IsoDateTimeConverter());
        resetState.potValue = 0;
        resetState.winnersList = null;
        resetState.messageType = "reset_pot_chips_after_showdown";
        return resetState;
    }
}
