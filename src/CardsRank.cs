/*
 * Orders hand-type keys by strength in a static table, from high_card at 0 up to royal_flush at 9.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

public class CardsRank
{
    /// <summary>
    /// Keys match those of CardsType.type, so a hand type string can be ranked as well as
    /// displayed; an unknown key makes the indexer throw KeyNotFoundException.
    /// </summary>
    public static Dictionary<string, int> ranks = new Dictionary<string, int>
    {
        { "high_card", 0 },
        { "one_pair", 1 },
        { "two_pair", 2 },
        { "three_of_a_kind", 3 },
        { "straight", 4 },
        { "flush", 5 },
        { "full_house", 6 },
        { "four_of_a_kind", 7 },
        { "straight_flush", 8 },
        { "royal_flush", 9 }
    };
}
