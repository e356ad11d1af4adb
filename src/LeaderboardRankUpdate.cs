/*
 * Turns server replies into the player's leaderboard rank state on MainModel.
 * updateLeaderboardRank replaces the whole rank model from the reply's user_ranks object and
 * broadcasts the new ranks. updateUserLeaderboardNewRank patches one field of the model already
 * stored, so a model must have been set before it runs. A reply that cannot be deserialized is
 * logged and leaves the stored model unchanged.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

/// <summary>
/// Leaderboard rank update.
/// </summary>
public class LeaderboardRankUpdate
{
	/// <summary>
	/// Gets the initial leaderboard rank.
	/// </summary>
	/// <returns>The initial leaderboard rank.</returns>
	public static LeaderboardRankModel getInitialLeaderboardRank ()
	{
		LeaderboardRankModel leaderboardRankModel = new LeaderboardRankModel ();
		return leaderboardRankModel;
	}

	/// <summary>
	/// Updates the leaderboard rank.
	/// </summary>
	/// <param name="mainModel">Main model.</param>
	/// <param name="response">Response.</param>
	public static void updateLeaderboardRank (MainModel mainModel, ChannelResponse response)
	{
		JObject response_obj = response.data;

		// Parsing happens only when the success flag is true; a false reply changes nothing.
		bool isSuccess = (bool)response_obj ["success"];

		if(isSuccess){
			try{
				string leaderboardRankStr = response.data["response"]["user_ranks"].ToString();
				LeaderboardRankModel leaderboardRankModel = JsonConvert.DeserializeObject <LeaderboardRankModel> (leaderboardRankStr);

				Debug.Log("Leaderboard Rank JSON: " + leaderboardRankStr.ToString());

				// The model is stored before the broadcast, so the new ranks stay on mainModel
				// even if broadcasting throws.
				mainModel.leaderboardRankModel = leaderboardRankModel;

				UserStatsMAEvents.BroadcastUserLeaderboardRankMAEvent(leaderboardRankModel.global_rank, leaderboardRankModel.country_rank);
                   
			}catch(Exception e){
				Debug.LogError("Invalid Leaderboard Rank JSON: " + e.ToString());
			}
		}
	}

	/// <summary>
	/// Updates the user leaderboard new rank.
	/// </summary>
	/// <param name="mainModel">Main model.</param>
	/// <param name="response">Response.</param>
	public static void updateUserLeaderboardNewRank (MainModel mainModel, ChannelResponse response)
	{
		JObject response_obj = response.data;

		bool isSuccess = (bool)response_obj ["success"];

		if(isSuccess){
			try{
				Debug.Log("Leaderboard Rank update: " + response.data.ToString());
				JObject receivedRank = JObject.Parse(response.data["response"].ToString());

				// When the reply carries both ranks, only global_rank is applied. Each value is
				// read as a double and truncated to long, so "12.7" becomes 12. A null stored
				// model throws here, and the catch below logs it.
				if(receivedRank.Property("global_rank") != null){
					string global_rank = response.data["response"]["global_rank"].ToString();
					mainModel.leaderboardRankModel.global_rank = (long)(Convert.ToDouble(global_rank));
				}else if(receivedRank.Property("country_rank") != null){
					string country_rank = response.data["response"]["country_rank"].ToString();
					mainModel.leaderboardRankModel.country_rank = (long)(Convert.ToDouble(country_rank));
				}

			}catch(Exception e){
				Debug.LogError("Invalid Leaderboard Rank Update JSON: " + e.ToString());
			}
		}
	}


}
