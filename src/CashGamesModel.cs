/*
 * Top-level JSON model mapping each games key to its CashGameModel.
 */
using System;
using Newtonsoft.Json; 
using System.Collections.Generic;

[Serializable]
public class CashGamesModel
{
    [JsonProperty("games")]
    public Dictionary<string, CashGameModel> cashGames;
}
