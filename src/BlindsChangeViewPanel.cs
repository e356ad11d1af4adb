/*
 * Shows the new blinds as "$small/$big" for displayTime seconds and then deactivates itself.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class BlindsChangeViewPanel : MonoBehaviour
{
    public Text blindsValueText;

    public float displayTime = 2f;

    public void renderPanelView(PopUpModel popUpModel)
    {
        if (popUpModel == null) return;
        // Cancels any pending disable, so a new blinds change restarts the display timer at its
        // full length.
        CancelInvoke();

        BlindsChangeModel blindModel = (BlindsChangeModel)popUpModel.data;
        if (blindModel == null) return;

        BlindsModel blind = blindModel.blindsModel;
        if ((blind != null) && (blind.smallBlind != null) && (blind.bigBlind != null))
        {
            // Both values go through NumberWithComma.Format and get a "$" prefix, joined by "/".
            string value = "$" + NumberWithComma.Format(blind.smallBlind.Value) + "/" + "$" + NumberWithComma.Format(blind.bigBlind.Value);
            RenderTextView(blindsValueText, value);
        }
        else
        {
            // If the blinds model or either value is missing, the text is rendered with null.
            RenderTextView(blindsValueText, null);
        }

        gameObject.SetActive(true);

        // "disable" is invoked by name after displayTime, 2 seconds by default.
        Invoke("disable", displayTime);
    }
    
    public void disable()
    {
        gameObject.SetActive(false);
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
