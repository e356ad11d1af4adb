/*
 * Fills the game info card from a selected room model. The room type picks which title object is
 * shown, the border colour of the content image, and which of two fillers writes the seat count,
 * table speed and buy-in labels. Each filler writes "NA" where a value is missing. Every label
 * write goes through a wrapper that swallows NullTextLabelException, so an unassigned label is
 * skipped without stopping the rest.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameInfoPanelView : MonoBehaviour
{
    public GameObject cashGameTitle;
    public GameObject tournamentTitle;
    public Text noOfPlayers;
    public Text tableSpeed;
    public Text buyIn;
    public Color cashGameBorder;
    public Color tournamentBorder;
    public Image gameInfoContent;

    /// <summary>
    /// show the game info panel
    /// </summary>
    public void onShowGameInfoPanel(SelectedRoomInfoModel selectedRoomInfoModel)
    {
        gameObject.SetActive(true);
        // Only CASH_GAME and TOURNAMENT are handled. Any other type still activates the panel but
        // leaves the titles, colour and labels as they were from the previous show.
        if(selectedRoomInfoModel.selectedRoomType == SelectedRoomType.CASH_GAME)
        {
            cashGameTitle.SetActive(true);
            tournamentTitle.SetActive(false);
            gameInfoContent.color = cashGameBorder;
            showCashGameInfo(selectedRoomInfoModel.cashGameRoomModel);
        }
        else if(selectedRoomInfoModel.selectedRoomType == SelectedRoomType.TOURNAMENT)
        {
            cashGameTitle.SetActive(false);
            tournamentTitle.SetActive(true);
            gameInfoContent.color = tournamentBorder;
            showTournamentGameInfo(selectedRoomInfoModel.tournamentRoomModel);

        }
    }


    /// <summary>
    ///  show cash game information
    /// </summary>
    private void showCashGameInfo(CashGameRoomModel cashGameRoomModel)
    {
        if(cashGameRoomModel.maxPlayersCount != null)
        {
            RenderTextView(noOfPlayers, cashGameRoomModel.maxPlayersCount.Value + " Seats");
        }
        else
        {
            RenderTextView(noOfPlayers, "NA");
        }

        if(!string.IsNullOrEmpty(cashGameRoomModel.tableSpeed))
        {
            RenderTextView(tableSpeed, cashGameRoomModel.tableSpeed);
        }
        else if(!string.IsNullOrEmpty(cashGameRoomModel.roomId))
        {
            // Without a tableSpeed, the text after the last '-' in the room id is used. For
            // example, a roomId of "a-b-fast" shows "fast", and an id with no '-' shows itself
            // whole.
            try
            {
                string[] subStrings = cashGameRoomModel.roomId.Split('-');
                RenderTextView(tableSpeed, subStrings[subStrings.Length - 1]);
            }
            catch
            {
                RenderTextView(tableSpeed, "NA");
            }
        }
        else
        {
            RenderTextView(tableSpeed, "NA");
        }


        // With both bounds and a positive max, "$min/$max" is shown; for example, 100 and 1000
        // give "$" + Format(100) + "/$" + Format(1000). A max of zero or less shows the min alone,
        // as does a missing max. Without a min the label reads "NA" even if a max exists.
        if(cashGameRoomModel.minBuyIn != null && cashGameRoomModel.maxBuyIn != null)
        {
            if(cashGameRoomModel.maxBuyIn != null && cashGameRoomModel.maxBuyIn > 0)
            {
                RenderTextView(buyIn, "$" + NumberWithAlphabet.Format(cashGameRoomModel.minBuyIn.Value) + "/$" + NumberWithAlphabet.Format(cashGameRoomModel.maxBuyIn.Value));
            }
            else
            {
                RenderTextView(buyIn, "$" + NumberWithAlphabet.Format(cashGameRoomModel.minBuyIn.Value));
            }
        }
        else if(cashGameRoomModel.minBuyIn != null && cashGameRoomModel.maxBuyIn == null)
        {
            RenderTextView(buyIn, "$" + NumberWithAlphabet.Format(cashGameRoomModel.minBuyIn.Value));
        }
        else
        {
            RenderTextView(buyIn, "NA");
        }

    }

    /// <summary>
    /// Shows the tournament game info.
    /// </summary>
    /// <param name="tournamentRoomModel">Tournament room model.</param>
    private void showTournamentGameInfo(TournamentRoomModel tournamentRoomModel)
    {
        if(tournamentRoomModel.maxPlayersCount != null)
        {
            RenderTextView(noOfPlayers, tournamentRoomModel.maxPlayersCount.Value + " Seats");
        }
        else
        {
            RenderTextView(noOfPlayers, "NA");
        }
        if(!string.IsNullOrEmpty(tournamentRoomModel.tableSpeed))
        {
            RenderTextView(tableSpeed, tournamentRoomModel.tableSpeed);
        }
        else
        {
            RenderTextView(tableSpeed, "NA");
        }
        if(tournamentRoomModel.buyIn != null)
        {
            // A tournament buy-in of zero or below is shown as "NA", the same as a missing one.
            if(tournamentRoomModel.buyIn.Value > 0)
            {
                RenderTextView(buyIn, "$" + NumberWithAlphabet.Format(tournamentRoomModel.buyIn.Value));
            }
            else
            {
                RenderTextView(buyIn, "NA");
            }
        }
        else
        {
            RenderTextView(buyIn, "NA");
        }
    }

    /// <summary>
    /// try rendering text view
    /// </summary>
    private void RenderTextView(Text text, string message)
    {
        try
        {
            TextView.Render(text: text, message: message);
        }
        catch (NullTextLabelException) { }
    }
}
