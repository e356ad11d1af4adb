/*
 * Fills the tournament prize table: index i of winnersValues and winnersGolds drives prize slot i
 * in the parallel arrays. A null room or a null chip prize list hides the whole view. Otherwise
 * every slot is switched on, then any slot without a positive chip prize is hidden. Gold rows are
 * shown only for positive gold amounts, and a null gold list hides every gold row.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class LobbyTournamentPrizeView : MonoBehaviour
{
    public TMP_Text[] priceChipsValue;
    public TMP_Text[] priceGoldValue;
    public GameObject[] priceChipsArea;
    public GameObject[] priceGoldArea;
    public GameObject[] priceSet;
    

    public void renderView(TournamentRoomModel tournamentRoomModel)
    {

        if (tournamentRoomModel == null)
        {
            gameObject.SetActive(false);
            return;
        }

        if (tournamentRoomModel.winnersValues == null)
        {
            gameObject.SetActive(false);
            return;
        }

        enable();

        // The slot arrays must be at least as long as winnersValues. Example: [1000, 500, 0] fills
        // slots 0 and 1 and hides slot 2.
        for (int i = 0; i < tournamentRoomModel.winnersValues.Count; i++)
        {
            gameObject.SetActive(true);
            if (tournamentRoomModel.winnersValues[i] > 0)
            {                
                RenderTextView(priceChipsValue[i], "$"+NumberWithAlphabet.Format(tournamentRoomModel.winnersValues[i]));
            }
            else
            {                
                priceSet[i].SetActive(false);
            }
        }



        if (tournamentRoomModel.winnersGolds == null)
        {
            foreach (GameObject goldArea in priceGoldArea)
            {
                goldArea.SetActive(false);
            }
            return;
        }


        // Gold rows use comma formatting with no dollar sign, and priceGoldArea and priceGoldValue
        // must cover every index.
        for (int i = 0; i < tournamentRoomModel.winnersGolds.Count; i++)
        {
            if (tournamentRoomModel.winnersGolds[i] > 0)
            {                
                priceGoldArea[i].SetActive(true);
                RenderTextView(priceGoldValue[i], NumberWithComma.Format(tournamentRoomModel.winnersGolds[i]));
            }
            else
            {
                priceGoldArea[i].SetActive(false);
            }
        }
    }

    private void RenderTextView(TMP_Text tmpText, string message)
    {
        try
        {
            tmpText.text = message;
        }
        catch (NullTextLabelException) { }
    }

    public void enable() {
        foreach (GameObject obj in priceSet) {
            obj.SetActive(true);
        }
    }

    /// <summary>
    /// Used by the cash room view, which has no prizes to show.
    /// </summary>
    public void disable()
    {
        
        foreach (GameObject obj in priceSet) {
            obj.SetActive(false);
        }
        gameObject.SetActive(false);
    }
}
