/*
 * JSON wrapper holding the single best tournament room result.
 */
using System;
using Newtonsoft.Json; 
using UnityEngine;

[Serializable]
public class TournamentBestRoomModel
{
    [JsonProperty("tournament_best_room_result")]
	public TournamentRoomModel tournamentBestRoom;


}
