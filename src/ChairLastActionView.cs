/*
 * Holds the chair's last-action Text label and a helper that renders a message into it, ignoring
 * NullTextLabelException.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChairLastActionView : MonoBehaviour
{
    public Text lastActionText;

    public void renderView(string lastAction)
    {
    }

    void RenderTextView(Text text, string message)
    {
        try
        {
            TextView.Render(text, message);
        }
        catch (NullTextLabelException e) { }
    }
}
