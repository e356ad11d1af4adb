/*
 * Shows a tournament buy-in line in rich text, with a dollar sign and suffix formatting; a null
 * buy-in renders a null message.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class LobbyTournamentBuyInView : MonoBehaviour
{
    public Text buyInText;

    public void renderView(long? buyIn)
    {
        // Both the view and its label are switched on, because disable hides only the label.
        gameObject.SetActive(true);
        if (buyInText != null)
        {
            buyInText.gameObject.SetActive(true);
        }
        if (buyIn != null)
        {
            string buyInString = string.Format("<color=#FFF89CFF><size=40>Buy in</size></color><color=white><size=45> : ${0}</size></color>", NumberWithSuffix.Format(buyIn.Value));
            RenderTextView(buyInText, buyInString);
        }
        else
        {
            RenderTextView(buyInText, null);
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

    public void disable()
    {
        buyInText.gameObject.SetActive(false);
    }
}
