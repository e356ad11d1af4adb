using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>
/// The player's best cash-game hand: its cards, its rank and the CardsType key of its kind.
/// </summary>
[System.Serializable]
public class UserBestHandModel {
    [JsonProperty ("best_cards")]
    public List<string> bestCards;

    [JsonProperty ("best_rank")]
    public int? bestRank;

    [JsonProperty ("cards_type")]
    public string cardsType;
}
