/*
 * Stores this client's hole cards in the room state. fetchGameplayState parses the response
 * payload. updateState copies the current state through JSON, writes holeCards onto the chair at
 * myChairIndex and tags the copy "hole_cards". A missing state, an unsuccessful message or any
 * exception gives null.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using UnityEngine;

public class GameplayHoleCardsStateHandler
{
    public static SubRoomState fetchGameplayState(ChannelResponse response, SubRoomState state)
    {
        if (state == null)
        {
            return state;
        }

        Newtonsoft.Json.Linq.JObject data = response.data;
        bool success = (bool)data["success"];

        if (success)
        {
            try
            {
                string responseString = response.data["response"].ToString();
                SubRoomGameplayHoleCardsState gameplayHoleCardsState = JsonConvert.DeserializeObject<SubRoomGameplayHoleCardsState>(responseString, new IsoDateTimeConverter());
                return updateState(state, gameplayHoleCardsState);
            }
            catch (System.Exception ex)
            {
                Debug.LogError("Error in sub room gameplay hole cards state: " + ex);
                return null;
            }
        }
        else
        {
            return null;
        }
    }

    static SubRoomState updateState(SubRoomState state, SubRoomGameplayHoleCardsState gameplayHoleCardsState)
    {
        try
        {
            string serializedString = JsonConvert.SerializeObject(state);
            SubRoomState newState = JsonConvert.DeserializeObject<SubRoomState>(serializedString, new IsoDateTimeConverter());
            // Without a known own chair index or a chairs list, the copy is still returned and
            // tagged, but it has no cards.
            if (newState.myChairIndex.HasValue && newState.chairs != null)
            {
                // A myChairIndex outside the chairs list throws here, which the catch turns into
                // null.
                Chair chair = newState.chairs[newState.myChairIndex.Value];
                if (chair != null && chair.chairInfo != null)
                {
                    chair.chairInfo.holeCards = gameplayHoleCardsState.holeCards;
                }
            }
            
            newState.messageType = "hole_cards";
            return newState;
        }
        catch (Exception e)
        {
            Debug.LogError("Exception in new state " + e.ToString());
            return null;
        }
    }
}
