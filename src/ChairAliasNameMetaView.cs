/*
 * Writes an alias, shortened by TruncateLongString.Format with a limit of 8, and a meta string
 * into two labels through TextView.Render. A NullTextLabelException from either label is
 * swallowed, so a missing label doesn't stop the other label from rendering.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ChairAliasNameMetaView : MonoBehaviour
{
    public Text aliasNameText;
    public Text playerMetaText;

    public void render(string aliasName, string chairMeta)
    {
        RenderTextView(aliasNameText, TruncateLongString.Format(aliasName, 8));
        RenderTextView(playerMetaText, chairMeta);
    }

    void RenderTextView(Text textLabel, string text) {
        try
        {
            TextView.Render(textLabel, text);
        }
        catch (NullTextLabelException ex)
        {

        }
    }    
}
