/*
 * Reads a complete table state from the payload's response.game_play_state object, with no prior
 * state needed. It returns null when success is false or parsing fails; a missing game_play_state
 * throws inside the try and is logged.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class GameplayStateHandler {
    public static SubRoomState fetchGameplayState(ChannelResponse response) {
        JObject data = response.data;
        // This cast runs outside the try block, so an exception from it is not caught or logged
        // here.
        bool success = (bool)(data["success"]);

        if (success) {
            try {
                string responseString = response.data["response"]["game_play_state"].ToString();                
                SubRoomState state = JsonConvert.DeserializeObject<SubRoomState>(responseString, new IsoDateTimeConverter());
                return state;
            } catch(Exception e) {
                Debug.LogError("Error in sub room state: " + e);
                return null;
            }
        } else {
            return null;
        }
    }
}
