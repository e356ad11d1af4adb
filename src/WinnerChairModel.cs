/*
 * One showdown winner: the chair index, the amount won, and the winning cards with their hand type
 * and rank.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

public class WinnerChairModel
{
    [JsonProperty("winning_value")]
    public long? winningValue;

    [JsonProperty("chair_index")]
    public int? chairIndex;

    [JsonProperty("winning_cards_type")]
    public string winningCardsType;

    [JsonProperty("winning_cards")]
    public List<string> winningCards;

    [JsonProperty("winning_cards_rank")]
    public int? winningCardsRank;
}
