/*
 * Shows the pot amount only while the game status is "running", and hides the whole object
 * otherwise. It subscribes to TableView's pot updates at Start and hides itself straight away,
 * staying hidden until the first running update arrives.
 */
using UnityEngine;
using UnityEngine.UI;

public class PotValueView : MonoBehaviour
{
    public Text potValueView;

    // Start is called before the first frame update
    void Start()
    {
        TableView.onPotValue += onPotValueUpdate;
        this.gameObject.SetActive(false);
    }

    void OnDestroy()
    {
        TableView.onPotValue -= onPotValueUpdate;
    }

    public void onPotValueUpdate(string gameStatus, long? potValue)
    {
        // A missing pot is treated as zero, so a running game with no pot shows $0.
        if (potValue == null)
        {
            potValue = 0;
        }
        if (gameStatus == "running" && potValue != null)
        {
            this.gameObject.SetActive(true);
            RenderPotValue(potValueView, potValue.Value);
        }
        else
        {
            this.gameObject.SetActive(false);
            DontRenderPotValue(potValueView, null);
        }
    }

    public void RenderPotValue(Text potValueView, long potValue)
    {
        try
        {
            // The label relies on rich-text color tags around the "POT" caption and the formatted
            // amount.
            string pot = "<color=#18FF00> POT </color> <color=white>$" + NumberWithAlphabet.Format(potValue) + "</color>";
            TextView.Render(potValueView, pot);
        }
        catch (NullTextLabelException)
        {
            // Do nothing if label is not defined
        }
    }

    public void DontRenderPotValue(Text potValueView, string potValue)
    {
        try
        {
            // Called with null to clear the label while the view is hidden.
            TextView.Render(potValueView, potValue);
        }
        catch (NullTextLabelException)
        {
            // Do nothing if label is not defined
        }
    }
}
