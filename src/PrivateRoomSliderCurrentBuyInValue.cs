/*
 * Turns an optional minimum and maximum buy-in into one label and passes it to TextView.Render,
 * swallowing NullTextLabelException so a missing label does not stop the caller. The text's shape
 * depends on which values are present, on the golds flag and on whether the maximum is zero.
 */
using UnityEngine;
using UnityEngine.UI;
/* 
 *<Summary> 
 * This view displays current buy in value eg. $10/$500. value changes according to slider value.
 * 
 *</Summary>
*/ 
public class PrivateRoomSliderCurrentBuyInValue : MonoBehaviour
{
    public Text currentBuyInText;

    public void renderView(long? minBuyIn, long? maxBuyIn, bool isGolds)
    {
        if (minBuyIn != null && maxBuyIn != null)
        {
            // A zero maximum always lands in the next branch, even for golds, so only "$" and the
            // minimum are shown.
            if (isGolds && maxBuyIn.Value > 0)
                RenderTextView(currentBuyInText, "$" + NumberWithAlphabet.Format(minBuyIn.Value) + ", " +
                    NumberWithAlphabet.Format(maxBuyIn.Value) + goldString(maxBuyIn.Value));
            else if (maxBuyIn.Value == 0)
                RenderTextView(currentBuyInText, "$" + NumberWithAlphabet.Format(minBuyIn.Value));
            else
                RenderTextView(currentBuyInText, "$" + NumberWithAlphabet.Format(minBuyIn.Value) + " / " +
                    NumberWithAlphabet.Format(maxBuyIn.Value));
        }
        else if (minBuyIn != null && maxBuyIn == null)
            RenderTextView(currentBuyInText, NumberWithAlphabet.Format(minBuyIn.Value));
        else
            RenderTextView(currentBuyInText, null);
    }

    private void RenderTextView(Text text, string message)
    {
        try
        {
            TextView.Render(text, message);
        }
        catch (NullTextLabelException)
        {
        }
    }

    private string goldString(long value)
    {
        if (value == 1)
            return " Gold";

        return " Golds";
    }
}
