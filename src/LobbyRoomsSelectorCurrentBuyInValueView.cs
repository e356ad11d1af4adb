/*
 * Formats the buy-in label under the room slider from two nullable amounts. The isGolds flag
 * chooses between a tournament's chips-plus-golds wording and a cash game's min / max range.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class LobbyRoomsSelectorCurrentBuyInValueView : MonoBehaviour
{
    public Text currentBuyInText;

    public void renderView(long? minBuyIn, long? maxBuyIn, bool isGolds)
    {

        if (minBuyIn != null && maxBuyIn != null)
        {
            // Tournament with golds gives "$<buy-in>, <n> Gold" or "Golds". A max of 0 in either
            // mode gives only "$<min>". Any other pair gives "$<min> / <max>".
            if (isGolds && maxBuyIn.Value > 0)
            {
                RenderTextView(currentBuyInText, "$" + NumberWithAlphabet.Format(minBuyIn.Value) + ", "
                                    + NumberWithAlphabet.Format(maxBuyIn.Value) + goldString(maxBuyIn.Value));
            }
            else if (maxBuyIn.Value == 0)
                RenderTextView(currentBuyInText, "$" + NumberWithAlphabet.Format(minBuyIn.Value));
            else
            {
                RenderTextView(currentBuyInText, "$" + NumberWithAlphabet.Format(minBuyIn.Value) + " / "
                                + NumberWithAlphabet.Format(maxBuyIn.Value));
            }

        }
        else if (minBuyIn != null && maxBuyIn == null)
        {
            // When only a minimum is given, the number is shown without a dollar sign.
            RenderTextView(currentBuyInText, NumberWithAlphabet.Format(minBuyIn.Value));
        }
        else
        {
            // A null minimum passes a null message to TextView.Render.
            RenderTextView(currentBuyInText, null);
        }

    }


    private void RenderTextView(Text text, string message)
    {
        try
        {
            TextView.Render(text, message);
        }
        catch (NullTextLabelException) { }
    }

    private string goldString(long value)
    {
        if (value == 1) return " Gold";
        return " Golds";
    }
}
