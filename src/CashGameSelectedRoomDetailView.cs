/*
 * Shows a cash game room's name, stakes and table speed in three Text labels, activating its own
 * GameObject before filling them. Every label write goes through RenderTextView, so a label that
 * cannot be rendered is skipped and the remaining labels are still filled.
 */
using UnityEngine;
using UnityEngine.UI;

public class CashGameSelectedRoomDetailView : MonoBehaviour {

    public Text roomNameText;
    public Text roomStakesText;
    public Text roomSpeedText;

    public void renderCashGameRoomDetailView (CashGameRoomModel cashGameRoomModel)
    {
        // A null model returns before activation, so the view keeps whatever visibility it already
        // had.
        if(cashGameRoomModel == null)
        {
            return;
        }
        this.gameObject.SetActive (true);
        RenderTextView(roomNameText, cashGameRoomModel.name);
        if (cashGameRoomModel.minBuyIn.HasValue && cashGameRoomModel.maxBuyIn.HasValue)
        {
            // Stakes show "$min/$max" only when both buy-ins are set and max is above zero; with
            // min 100 and max 0, only "$" and the formatted min are shown.
            if (cashGameRoomModel.maxBuyIn.HasValue && cashGameRoomModel.maxBuyIn.Value > 0)
            {
                RenderTextView(roomStakesText, "$" + NumberWithAlphabet.Format(cashGameRoomModel.minBuyIn.Value) + "/" + "$" + NumberWithAlphabet.Format(cashGameRoomModel.maxBuyIn.Value));
            }
            else
            {
                RenderTextView(roomStakesText, "$" + NumberWithAlphabet.Format(cashGameRoomModel.minBuyIn.Value));
            }
        }
        else if (cashGameRoomModel.minBuyIn.HasValue && !cashGameRoomModel.maxBuyIn.HasValue)
        {
            RenderTextView(roomStakesText, "$" + NumberWithAlphabet.Format(cashGameRoomModel.minBuyIn.Value));
        }
        else
        {
            // Reached when minBuyIn is missing, even if maxBuyIn is set, so the stakes label gets
            // null.
            RenderTextView(roomStakesText, null);
        }
        RenderTextView(roomSpeedText, cashGameRoomModel.tableSpeed);
    }

    /// <summary>
    /// Lowercase onDisable is not Unity's OnDisable message, so Unity never calls it;
    /// SelectedRoomInfoPanelView calls it to hide this view.
    /// </summary>
    public void onDisable ()
    {
        this.gameObject.SetActive (false);
    }

    /// <summary>
    /// Swallows NullTextLabelException from TextView.Render, so one unassigned label does not stop
    /// the labels rendered after it.
    /// </summary>
    private void RenderTextView (Text text, string message)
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
