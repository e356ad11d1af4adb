/*
 * Shows the rebuy panel for a RebuyModel. If the user has too few chips, it hands off to
 * TableUpdates' not-enough-chips flow. Otherwise the slider spans the allowed buy-in and starts at
 * its top. Moving the slider updates the chosen amount and its label. Rebuying joins the opened
 * sub room with that amount and exiting returns to the lobby, and both hide the panel first.
 */
using UnityEngine;
using UnityEngine.UI;

public class RebuyPanelView : MonoBehaviour
{
    public Text minChipsText;
    public Text maxChipsText;
    public Text rebuyChipsValueText;
    public Slider rebuySlider;
    public Button exitToLobby;
    public Button rebuyChips;
    private long rebuyChipsValue;

    private RebuyModel rebuyModel;

    public void renderPanelView(RebuyModel rebuyModel)
    {
        this.rebuyModel = rebuyModel;

        // Below the minimum buy-in the panel is not shown; the purchase flag is set and the
        // not-enough-chips broadcast takes over.
        if (rebuyModel.userChips < rebuyModel.minByIn)
        {
            TableUpdates.instance.isInPurchase = true;
            TableUpdates.instance.BroadcastNotEnoughChips();
        }
        else if (rebuyModel.userChips == rebuyModel.minByIn)
        {
            // With exactly the minimum, the slider's min and max are equal, so the only possible
            // amount is the user's whole stack.
            rebuyChipsValue = rebuyModel.userChips;
            renderPanel(rebuyModel.userChips, rebuyModel.userChips);
        }
        else
        {
            long minBuyInChips = rebuyModel.minByIn;
            // The top is capped by the user's chips. Example: min 100, max 1000 and 600 chips give
            // a slider from 100 to 600.
            long maxBuyInChips = System.Math.Min(rebuyModel.userChips, rebuyModel.maxBuyIn);
            renderPanel(minBuyInChips, maxBuyInChips);
        }
    }

    private void renderPanel (long minBuyInChips, long maxBuyInChips)
    {
        this.gameObject.SetActive(true);
        // Listeners are removed before being added so repeated renders do not stack callbacks and
        // send several rebuys per click.
        rebuyChips.onClick.RemoveAllListeners();
        rebuyChips.onClick.AddListener(delegate () 
        {
            rebuyChipsClicked();
        });

        exitToLobby.onClick.RemoveAllListeners();
        exitToLobby.onClick.AddListener(delegate ()
        {
            exitToLobbyClicked();
        });

        RenderTextView(minChipsText, "$" +NumberWithAlphabet.Format(minBuyInChips));
        RenderTextView(maxChipsText, "$" + NumberWithAlphabet.Format(maxBuyInChips));

        RenderTextView(rebuyChipsValueText, "$" + NumberWithAlphabet.Format(maxBuyInChips));

        rebuySlider.minValue = minBuyInChips;
        rebuySlider.maxValue = maxBuyInChips;
        // The slider starts at the maximum, so clicking without moving it rebuys the largest
        // allowed amount.
        rebuySlider.value = maxBuyInChips;
        rebuyChipsValue = maxBuyInChips;
        rebuySlider.onValueChanged.RemoveAllListeners();
        rebuySlider.onValueChanged.AddListener(delegate (float rebuyChipsVal)
        {
            onRebuyBuyChipsValueChanged(rebuyChipsVal);
        });

    }

    private void onRebuyBuyChipsValueChanged(float value)
    { 
        // The float is truncated to whole chips. The fill is value over max, not over the range,
        // so with min 100 and max 600 the slider at 100 shows a one-sixth fill.
        rebuyChipsValue = (long)value;
        rebuySlider.fillRect.GetComponent<Image>().fillAmount = value / rebuySlider.maxValue;
        RenderTextView(rebuyChipsValueText, "$" + NumberWithAlphabet.Format(rebuyChipsValue));
    }

    private void rebuyChipsClicked()
    {
        EffectsUpdates.BroadcastButtonClickSound();
        DeltaDNAMAEvents.BroadcastRebuyClickedEvent();
        DisablePanel();
        Debug.Log("Rebuying chips with value: " + rebuyChipsValue);
        // Uses the last value from the slider, or the maximum if the slider was never moved.
        TableUpdates.instance.joinOpenedSubRoomWithChips(rebuyChipsValue);
    }

    private void exitToLobbyClicked()
    {
        EffectsUpdates.BroadcastButtonClickSound();
        DeltaDNAMAEvents.BroadcastLobbyClickedAfterOutOfMoneyEvent();
        DisablePanel();
        TableUpdates.instance.exitToLobby();
    }

    public void DisablePanel()
    {
        this.gameObject.SetActive(false);
    }

    private void RenderTextView(Text text, string message)
    {
        try
        {
            TextView.Render(text, message);
        }
        catch (NullTextLabelException)
        {
            // Do nothing if label is not defined
        }
    }
}
