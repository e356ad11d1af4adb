/*
 * Shows the stats panel and fills its three labels with fixed values, the two numbers formatted by
 * NumberWithComma; a NullTextLabelException for a missing label is ignored.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameplayUserStatsView : MonoBehaviour
{
    public Text highestPotWon;
    public Text highestPlayed;
    public Text bestHand;

    public void RenderUserStats()
    {
        gameObject.SetActive(true);
        RenderTextView(highestPotWon, NumberWithComma.Format(1962123));
        RenderTextView(highestPlayed, NumberWithComma.Format(263));
        RenderTextView(bestHand, "Royal Flush");
    }

    void RenderTextView(Text text, string message)
    {
        try
        {
            TextView.Render(text, message);
        }
        catch (NullTextLabelException)
        {
        }
    }
}
