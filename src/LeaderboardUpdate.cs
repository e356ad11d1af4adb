/*
 * Converts a leaderboard reply into a LeaderboardModel built from its response object. It returns
 * null when the success flag is false or the JSON cannot be deserialized. LeaderboardPanelView
 * stores the result, and its render step skips a null model.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// Leaderboard update.
/// </summary>
public class LeaderboardUpdate
{
	/// <summary>
	/// Updates the leaderboard.
	/// </summary>
	/// <returns>The leaderboard.</returns>
	/// <param name="response">Response.</param>
	public static LeaderboardModel updateLeaderboard (ChannelResponse response)
	{
		JObject response_obj = response.data;
		
		bool isSuccess = (bool)response_obj ["success"];
		
		if(isSuccess){
            try
            {
                string leaderboardStr = response.data["response"].ToString();
                LeaderboardModel leaderboardModel = JsonConvert.DeserializeObject<LeaderboardModel>(leaderboardStr);

                return leaderboardModel;

            }catch(Exception e){
				Debug.LogError("Invalid Leaderboard JSON: " + e.ToString());
                // A parse failure returns the same null as an unsuccessful reply, so callers
                // handle a single failure outcome.
                return null;
			}
		}
        return null;
	}


}
