/*
 * Records whose turn it is. fetchGameplayState parses the "current_chair" object inside the
 * message's response. updateState puts that object on a deep copy of the current state. It keeps
 * possibleActions only when that chair is this client's own chair. A missing state, an
 * unsuccessful message or any exception gives null.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using UnityEngine;

public class GameplayCurrentChairStateHandler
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
                // If "response" is missing, indexing into it throws, and the catch below returns
                // null.
                string responseString = response.data["response"]["current_chair"].ToString();
                CurrentChair gameplayCurrentChairState = JsonConvert.DeserializeObject<CurrentChair>(responseString, new IsoDateTimeConverter());

                return updateState(state, gameplayCurrentChairState);
            }
            catch (System.Exception ex)
            {
                Debug.LogError("Error in sub room gameplay current chair state: " + ex);
                return null;
            }
        }
        else
        {
            return null;
        }
    }

    static SubRoomState updateState(SubRoomState state, CurrentChair gameplayCurrentChairState)
    {
        try
        {
            string serializedString = JsonConvert.SerializeObject(state);
            SubRoomState newState = JsonConvert.DeserializeObject<SubRoomState>(serializedString, new IsoDateTimeConverter());
            newState.currentChair = gameplayCurrentChairState;

            // possibleActions is kept only when myChairIndex and currentChair.index both have
            // values and are equal. For example, myChairIndex 2 with index 5 clears it, and so
            // does either index being absent.
            if (newState.currentChair != null)
            {
                if (!newState.myChairIndex.HasValue)
                {
                    newState.currentChair.possibleActions = null;
                }
                else if (newState.currentChair.index.HasValue && newState.myChairIndex.Value != newState.currentChair.index)
                {         
                    newState.currentChair.possibleActions = null;
                }
                else if (!newState.currentChair.index.HasValue)
                {
                    newState.currentChair.possibleActions = null;
                }
            }
            else
            {
                // A null current chair is replaced by an empty CurrentChair, so later reads of
                // currentChair on this state do not meet null.
                newState.currentChair = new CurrentChair();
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
