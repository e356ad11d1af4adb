/*
 * Shows the name of a winning hand type: CardsRank.ranks maps the type string to an index into the
 * Inspector-filled cardsType list. A failed lookup, such as an unknown type or an index past the
 * end of the list, hides the panel instead of throwing.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class WinnerCardTypePanelView : MonoBehaviour
{
    public Text winnerCardTypeText;
    public List<string> cardsType;

    public void renderView(string winnerCardType)
    {
        try
        {
            int cardsRank = CardsRank.ranks[winnerCardType];
            winnerCardTypeText.text = cardsType[cardsRank];
            gameObject.SetActive(true);
        }
        catch
        {
            gameObject.SetActive(false);
        }
    }

    public void disable()
    {
        gameObject.SetActive(false);
    }
}
