/*
 * Shows a buy-in value placed percentMaxValue of the way from the minimum to the maximum,
 * formatted through NumberWithAlphabet.
 */
using UnityEngine;
using UnityEngine.UI;

public class LobbyRoomSelectorBuyInSliderValue : MonoBehaviour
{
    public Text buyInValueText;
    public float percentMaxValue = 0.2f;

    public void renderView(long minBuyInValue, long maxBuyInValue)
    {
        // Example: a min of 100, a max of 1100 and a percentMaxValue of 0.2 give 100 + 1000 × 0.2
        // = 300. The product is computed as a float and truncated toward zero by the cast to long.
        long buyInValueToRender = (long)(minBuyInValue + (maxBuyInValue - minBuyInValue) * percentMaxValue);
        RenderTextView(buyInValueText, NumberWithAlphabet.Format(buyInValueToRender));
    }

    private void RenderTextView(Text text, string message)
    {
        try
        {
            TextView.Render(text, message);
        }
        catch (NullTextLabelException e)
        {
        }
    }
}
