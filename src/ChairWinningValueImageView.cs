/*
 * Writes a seat's winnings as a dollar label formatted by NumberWithSuffix, or renders the label
 * with no message when there is no value.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChairWinningValueImageView : MonoBehaviour {

    [SerializeField] public Text winningValueText;

    public void renderView (long? winningValue) {
        if (winningValue.HasValue) {
            RenderTextView (winningValueText, "$" + NumberWithSuffix.Format (winningValue.Value));
        } else {
            RenderTextView (winningValueText);
        }
    }

    void RenderTextView (Text text, string message = null) {
        // A missing Text label is ignored, so the render simply does nothing.
        try {
            TextView.Render (text, message);
        } catch (NullTextLabelException) {}
    }

}
