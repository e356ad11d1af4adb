/*
 * Turns a round-change response into three ordered snapshots. The first, "round_change", carries
 * the new round name and per-seat betting fields cleared. The second, "community_cards", adds the
 * new board. The third, "current_chair", holds the server's pot and acting chair. Each snapshot is
 * a JSON deep copy of the one before it, so later snapshots carry earlier edits and changing one
 * does not affect the others. If the server says the round did not change, the result is null, the
 * same as on failure.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class GameplayRoundChangeStateHandler {
    public static List<SubRoomState> fetchGameplayState(ChannelResponse response, SubRoomState state) {
        if (state == null) {
            return null;
        }

        JObject data = response.data;
        bool success = (bool)(data["success"]);

        if (success) {
            try {
                string responseString = response.data["response"].ToString();
                SubRoomActionGameplayRoundChangeState gameplayActionRoundChangeState = JsonConvert.DeserializeObject<SubRoomActionGameplayRoundChangeState>(responseString, new IsoDateTimeConverter());

                return updateState(state, gameplayActionRoundChangeState);
            } catch (Exception e) {
                Debug.LogError("Error in sub room gameplay round change state: " + e);
                return null;
            }
        } else {
            return null;
        }
    }

    private static List<SubRoomState> updateState(SubRoomState state, SubRoomActionGameplayRoundChangeState gameplayActionRoundChangeState) {
        try {
            // A missing or false hasRoundChanged gives null, which callers cannot tell apart from
            // an error.
            if (!gameplayActionRoundChangeState.hasRoundChanged.HasValue || !gameplayActionRoundChangeState.hasRoundChanged.Value) {
                return null;
            }

            // A null nextRound makes the next dereference throw, which the catch turns into null.
            SubRoomGameplayRoundChangeState gameplayRoundChangeState = gameplayActionRoundChangeState.nextRound;
            string stateString = JsonConvert.SerializeObject(state);
            SubRoomState roundChangeState = JsonConvert.DeserializeObject<SubRoomState>(stateString, new IsoDateTimeConverter());

            roundChangeState.currentRound = gameplayRoundChangeState.currentRound;

            if (roundChangeState.chairs != null) {
                foreach (Chair chair in roundChangeState.chairs) {
                    if (chair != null && chair.chairInfo != null) {
                        // An all-in marker carries into the new round while other actions are
                        // cleared. For example, "call" becomes null but "all_in" is kept.
                        if (chair.chairInfo.lastAction != "all_in") {
                            chair.chairInfo.lastAction = null;
                        }

                        // Each seated player's roundContribution is cleared for the new round,
                        // including players who are all in.
                        chair.chairInfo.roundContribution = null;
                    }
                }
            }

            roundChangeState.currentChair = new CurrentChair();
            roundChangeState.messageType = "round_change";

            string roundChangeString = JsonConvert.SerializeObject(roundChangeState);
            // This copy still has the previous pot; the server's pot is applied only to the third
            // snapshot.
            SubRoomState roundStateWithCurrentChair = JsonConvert.DeserializeObject<SubRoomState>(roundChangeString, new IsoDateTimeConverter());
            roundStateWithCurrentChair.currentChair = new CurrentChair();
            roundStateWithCurrentChair.communityCards = gameplayRoundChangeState.communityCards;
            roundStateWithCurrentChair.messageType = "community_cards";

            string communityCardString = JsonConvert.SerializeObject(roundStateWithCurrentChair);
            SubRoomState communityCardState = JsonConvert.DeserializeObject<SubRoomState>(communityCardString, new IsoDateTimeConverter());
            // The server's pot and current chair go only into the last snapshot, so the first two
            // keep the old pot and no acting chair.
            communityCardState.potValue = gameplayActionRoundChangeState.currentPotValue;
            communityCardState.currentChair = gameplayActionRoundChangeState.currentChair;

            // possibleActions are kept only when both indexes are set and equal. For example, my
            // seat 4 against current seat 4 keeps them, while seat 4 against 0 clears them.
            if (communityCardState.currentChair != null) {
                if (!communityCardState.myChairIndex.HasValue) {
                    communityCardState.currentChair.possibleActions = null;
                } else if (communityCardState.currentChair.index.HasValue && communityCardState.myChairIndex.Value != communityCardState.currentChair.index.Value) {
                    communityCardState.currentChair.possibleActions = null;
                } else if (!communityCardState.currentChair.index.HasValue) {
                    communityCardState.currentChair.possibleActions = null;
                }
            } else {
                communityCardState.currentChair = new CurrentChair();
            }

            // The variable communityCardState holds the "current_chair" message, and
            // roundStateWithCurrentChair holds "community_cards".
            communityCardState.messageType = "current_chair";

            List<SubRoomState> states = new List<SubRoomState>();
            states.Add(roundChangeState);
            states.Add(roundStateWithCurrentChair);
            states.Add(communityCardState);
            return states;
        } catch (Exception e) {
            Debug.LogError("Exception in new state " + e);
            return null;
        }
    }
}
