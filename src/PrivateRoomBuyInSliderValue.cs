using UnityEngine;
using UnityEngine.UI;

/* 
 * <summary>
 *  This script controls the change percentage value of the buy in
 *  this is taken by multiplying the difference of max value and min value with a percentage.
 *  As the max Percent Value changes from 0 to 1 the effective change in value of the buy in.
 *  So buyInValue = minValue + (max_value - min_value ) * maxPercentValue;
 *  renderView(minValue,maxValue) method can be used to display dynamic buyInValue on importing different minimum value and max value.
 *  
 *  eg. To change the value of the buy in from 1 to 5 ;
 *  minValue = 1 & maxValue = 5;
 *  renderView(minValue,maxValue)
 *  buyInValue = 1 + (5 - 1 ) * maxPercentValue;
 *  maxPercentValue varies from 0 to 1 in slider change so buyInValue ranges from 1 to  5 in linear fashion.
 *  </summary>
 */
public class PrivateRoomBuyInSliderValue : MonoBehaviour
{
    /// <summary>
    /// Expected in 0..1; values outside that range put the shown buy-in below the minimum or above
    /// the maximum.
    /// </summary>
    public float percentMaxValue;
    public Text buyInValueText;

    public  void renderView(long minBuyInValue, long maxBuyInValue)
    {
        // sets the value of the buy in based on maxPercent Value which changes according to slider value.
        long buyInValue;
        // The product is computed as float and the cast truncates toward zero, so min 1, max 5 and
        // percent 0.6 give 1 + 2.4 = 3.4, shown as 3.
        buyInValue = (long) (minBuyInValue +((maxBuyInValue - minBuyInValue) * percentMaxValue));
        RenderTextView(buyInValueText, NumberWithAlphabet.Format(buyInValue));
    }


    private void RenderTextView(Text text, string message)
    {
        // A missing label is skipped without an error, so an unassigned Text field leaves the
        // value unshown instead of stopping the render.
        try
        {
            TextView.Render(text, message);
        }
        catch (NullTextLabelException)
        {
        }
    }
}
