/*
 * Builds the 52 card codes of a standard deck, each a rank character followed by a suit letter.
 */
using System.Linq;

internal class Deck
{
    public string[] cards;

    public Deck()
    {
        // Suits form the outer loop, so the array runs 2S to AS, then 2H to AH, then C, then D;
        // ten is written T, as in "TH".
        var cardsQuery = from suit in new string[] { "S", "H", "C", "D" }
                         from rank in new string[] { "2", "3", "4", "5", "6", "7", "8", "9", "T", "J", "Q", "K", "A" }
                         select rank + suit;

        cards = cardsQuery.ToArray();
    }
}
