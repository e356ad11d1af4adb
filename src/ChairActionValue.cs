/*
 * Maps action keys to uppercase labels, so all_in becomes "ALL IN" with a space and the rest are
 * just uppercased.
 */
using System.Collections.Generic;

public class ChairActionValue
{
    public static Dictionary<string, string> value = new Dictionary<string, string>
    {
        { "bet", "BET" },
        { "call", "CALL" },
        { "check" , "CHECK" },
        { "raise", "RAISE" },
        { "fold" , "FOLD" },
        { "all_in" , "ALL IN" },
    };
}
