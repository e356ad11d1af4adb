/*
 * Builds a DeltaDNA event that reports the user's global and country leaderboard ranks.
 */
using DeltaDNA;
using UnityEngine;

public class UserLeaderboardRankMAModel {
    public GameEvent gameEvent;

    public UserLeaderboardRankMAModel(long? globalRank, long? countryRank){
        gameEvent= new GameEvent("userLeadboardRankUpdated");
        // An unknown rank is sent as -1 rather than left out, so both rank parameters are always
        // present.
        long globalRankValue = globalRank.HasValue ? globalRank.Value : -1;
        long countryRankValue = countryRank.HasValue ? countryRank.Value : -1;
        gameEvent.AddParam("userGlobalLeaderboardRank", globalRankValue);
        gameEvent.AddParam("userCountryLeaderboardRank", countryRankValue);
    }
}
