/*
 * Seats a player who joined. fetchGameplayState parses the response into a chair and its index.
 * updateState copies the current state through JSON, places that chair at the index, records
 * joinChairIndex and tags the copy "join". A missing state, an unsuccessful message or any
 * exception gives null.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using UnityEngine;

public class GameplayJoinStateHandler
{
    public static SubRoomState fetchGameplayState(ChannelResponse response, SubRoomState state)
    {
        if (state == null)
        {
            return null;
        }

        Newtonsoft.Json.Linq.JObject data = response.data;
        bool success = (bool)data["success"];
        
        if (success)
        {
            try
            {
                string responseString = response.data["response"].ToString();
                SubRoomGameplayJoinState gameplayJoinState = JsonConvert.DeserializeObject<SubRoomGameplayJoinState>(responseString, new IsoDateTimeConverter());
                
                return updateState(state, gameplayJoinState);
            }
            catch (System.Exception ex)
            {
                Debug.LogError("Error in sub room gameplay join state: " + ex);
                return null;
            }
        }
        else
        {
            return null;
        }
    }

    static SubRoomState updateState(SubRoomState state, SubRoomGameplayJoinState gameplayJoinState)
    {
        // With no chair index, the same state object is returned rather than a copy, and the queue
        // then enqueues that instance a second time.
        if (!gameplayJoinState.chairIndex.HasValue)
        {
            return state;
        }

        try
        {
            string serializedString = JsonConvert.SerializeObject(state);
            SubRoomState newState = JsonConvert.DeserializeObject<SubRoomState>(serializedString, new IsoDateTimeConverter());
            // With no chairs list, the copy is returned without joinChairIndex or the "join" tag.
            if (newState.chairs != null)
            {
                // This replaces the whole Chair entry with the one from the message; an index
                // outside the list throws and gives null.
                newState.chairs[gameplayJoinState.chairIndex.Value] = gameplayJoinState.chair;
                newState.joinChairIndex = gameplayJoinState.chairIndex;
                newState.messageType = "join";
            }
            return newState;
        }
        catch (Exception e)
        {
            Debug.LogError("Exception in new state " + e.ToString());
            return null;
        }
    }
}
