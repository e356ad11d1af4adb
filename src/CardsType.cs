/*
 * Holds two static lookups for hand types: one turns lowercase keys into display names, the other
 * turns a numeric rank into an uppercase type name.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

public class CardsType
{
    public static Dictionary<string, string> type = new Dictionary<string, string>
    {
        { "high_card", "High Card" },
        { "one_pair", "One Pair" },
        { "two_pair" ,"Two Pair" },
        { "three_of_a_kind", "Three of a Kind" },
        { "straight", "Straight" },
        { "flush", "Flush" },
        { "full_house", "Full House" },
        { "four_of_a_kind", "Four of a Kind" },
        { "straight_flush", "Straight Flush" },
        { "royal_flush", "Royal Flush" }
    };

    /// <summary>
    /// Keys run from 1 for HIGH_CARD up to 10 for ROYAL_FLUSH, one above the CardsRank values:
    /// flush is 5 in CardsRank, while 6 maps here to FLUSH. The two-pair name here is TWO_PAIRS.
    /// </summary>
    public static Dictionary<int, string> rankToType = new Dictionary<int, string>
    {
        { 10, "ROYAL_FLUSH" },
        { 9, "STRAIGHT_FLUSH" },
        { 8, "FOUR_OF_A_KIND" },
        { 7, "FULL_HOUSE" },
        { 6, "FLUSH" },
        { 5, "STRAIGHT" },
        { 4, "THREE_OF_A_KIND" },
        { 3, "TWO_PAIRS" },
        { 2, "ONE_PAIR"},
        { 1, "HIGH_CARD" }
    };
}
