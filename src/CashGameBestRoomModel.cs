/*
 * JSON wrapper holding the single best cash game room result.
 */
using System;
using Newtonsoft.Json; 
using UnityEngine;

[Serializable]
public class CashGameBestRoomModel
{
    [JsonProperty("cash_game_best_room_result")]
	public CashGameRoomModel cashGameBestRoom;


}
