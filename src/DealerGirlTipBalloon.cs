/*
 * Fills the dealer's speech balloon. render picks a random thank-you phrase and appends the
 * tipper's alias when one is given. reset writes a fixed label.
 */
using UnityEngine;
using UnityEngine.UI;

public class DealerGirlTipBalloon : MonoBehaviour {
    public Text dealerQuotesText;
    
    private string[] dealerQuotes = new string[] {
        "All the Best",
        "Thank You",
        "You're Great", 
        "Wish You Luck",
        "You're Sweet",
        "You're Awesome",
        "You're the Best"
    };

    public void render(string aliasName) {
        // The integer overload of Random.Range excludes its maximum, so the index runs from 0 to
        // Length - 1.
        string dealerQuote = dealerQuotes[Random.Range(0, dealerQuotes.Length)];
        if(aliasName != null) {
            dealerQuote += " ";
            dealerQuote += aliasName;
        }

        RenderTextView(dealerQuotesText, dealerQuote);
    }

    public void reset(string resetText) {
        RenderTextView(dealerQuotesText, resetText);
    }

    /// <summary>
    /// A missing text label raises NullTextLabelException, which is caught and ignored.
    /// </summary>
    private void RenderTextView(Text text, string message) {
        try {
            TextView.Render(text, message);
        } catch(NullTextLabelException) {
        }
    }
}
