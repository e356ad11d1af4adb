/*
 * Hole-cards payload holding this client's own cards as strings.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

public class SubRoomGameplayHoleCardsState
{
    [JsonProperty("hole_cards")]
    public List<string> holeCards;
}
