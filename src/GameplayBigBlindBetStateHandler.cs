/*
 * Turns a big-blind bet message into a new room state. fetchGameplayState checks for a current
 * state and the message's success flag, then parses the "response" payload. updateState works on a
 * JSON deep copy of the state and writes in the pot value and the big-blind chair's chips, round
 * contribution and last action. A missing state, an unsuccessful message or any exception gives
 * null, which the queue drops.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using UnityEngine;

public class GameplayBigBlindBetStateHandler
{
    public static SubRoomState fetchGameplayState(ChannelResponse response, SubRoomState state)
    {
        // With no current state there is nothing to update, so the null that came in is returned.
        if (state == null)
        {
            return state;
        }

        Newtonsoft.Json.Linq.JObject data = response.data;
        // This cast runs outside the try, so a missing or non-boolean "success" value throws to
        // the caller instead of returning null.
        bool success = (bool)data["success"];

        if (success)
        {
            try
            {
                string responseString = response.data["response"].ToString();
                SubRoomGameplayBigBlindBetState gameplayBigBlindState = JsonConvert.DeserializeObject<SubRoomGameplayBigBlindBetState>(responseString, new IsoDateTimeConverter());
                return updateState(state, gameplayBigBlindState);
            }
            catch (System.Exception ex)
            {
                Debug.LogError("Error in sub room gameplay big blind state: " + ex);
                return null;
            }
        }
        else
        {
            return null;
        }
    }

    static SubRoomState updateState(SubRoomState state, SubRoomGameplayBigBlindBetState gameplayBigBlindState)
    {
        try
        {
            // A serialize and deserialize round trip makes a deep copy, so the earlier state that
            // may still sit in the queue is not changed by the writes below.
            string serializedString = JsonConvert.SerializeObject(state);
            SubRoomState newState = JsonConvert.DeserializeObject<SubRoomState>(serializedString, new IsoDateTimeConverter());
            newState.potValue = gameplayBigBlindState.currentPotValue;
            if (gameplayBigBlindState.chair.chairIndex.HasValue)
            {
                newState.playerActedChairIndex = gameplayBigBlindState.chair.chairIndex;

                // A chair index outside the chairs list throws here, and the catch below turns
                // that into null.
                Chair chair = newState.chairs[gameplayBigBlindState.chair.chairIndex.Value];

                if (chair != null && chair.chairInfo != null)
                {
                    ChairPlayer chairInfo = chair.chairInfo;
                    chairInfo.chips = gameplayBigBlindState.chair.currentChips;
                    chairInfo.roundContribution = gameplayBigBlindState.chair.roundContribution;
                    chairInfo.lastAction = gameplayBigBlindState.chair.lastAction;
                    chair.chairInfo = chairInfo;
                }
                newState.chairs[gameplayBigBlindState.chair.chairIndex.Value] = chair;
            }
           
            // These two fields are set on every state this method returns, even when the message
            // has no chair index and only the pot value changed.
            newState.handDealtHoleCards = true;
            newState.messageType = "big_blind_bet";
            return newState;
        }
        catch (Exception e)
        {
            Debug.LogError("Exception in new state " + e.ToString());
            return null;
        }
    }
}
