/*
 * Shows a cash game's buy-in range as rich text. Every render activates the game object, and only
 * disable deactivates it.
 */
using UnityEngine;
using UnityEngine.UI;

public class LobbyCashGameBuyInView : MonoBehaviour
{
    public Text buyInText;

    public void renderView(long? minBuyIn, long? maxBuyIn)
    {
        this.gameObject.SetActive(true);
        // Both bounds are required; if either is null the label is cleared, although the object
        // stays active.
        if (minBuyIn != null && maxBuyIn != null)
        {
			// Each bound goes through NumberWithSuffix.Format and follows a "$" sign, giving " :
			// $min/$max" inside the size and colour tags.
			string buyIn = string.Format("<color=#FFF89CFF><size=40>Buy in</size></color><color=white><size=45> : ${0}/${1}</size></color>", NumberWithSuffix.Format(minBuyIn.Value), NumberWithSuffix.Format(maxBuyIn.Value));
            RenderTextView(buyInText, buyIn);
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
        catch (NullTextLabelException e)
        {
        }
    }

    public void disable()
    {
        this.gameObject.SetActive(false);
    }
}
