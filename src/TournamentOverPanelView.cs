/*
 * Shows the final tournament ranking panel. Each render removes the previous winner rows, adds one
 * row per player listed under ranks 1 and 2, and rebinds the exit and play again buttons, clearing
 * old listeners first. Both buttons clear TournamentOverView's won-or-over flag so later popups
 * can show again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TournamentOverPanelView : MonoBehaviour
{
    public Button exitToLobby;
    public Button playAgain;
    public Transform tournamentWinnersViewParent;
    public GameObject tournamentWinnerViewPrefab;

    public void renderPanelView(PopUpModel popUpModel)
    {
        gameObject.SetActive(true);
        // This direct cast throws if data holds another type and sits outside any try; null data
        // casts to null, which renderRanks handles by showing no rows.
        renderRanks((TournamentOverMessageModel)popUpModel.data);

        exitToLobby.onClick.RemoveAllListeners();
        exitToLobby.onClick.AddListener(() => { exitToLobbyClicked(); });

        playAgain.onClick.RemoveAllListeners();
        playAgain.onClick.AddListener(() => { playAgainClicked(); });
    }

    void renderRanks(TournamentOverMessageModel tournamentOverMessageModel)
    {
        foreach (Transform child in tournamentWinnersViewParent)
        {
            Destroy(child.gameObject);
        }

        if (tournamentOverMessageModel == null || tournamentOverMessageModel.tournamentRanks == null)
        {
            return;
        }

        OnRenderPlayers(tournamentOverMessageModel.tournamentRanks);
    }

    void OnRenderPlayers(Dictionary<int, List<TournamentOverPlayerModel>> tournamentRanks)
    {
        // Only ranks 1 and 2 are drawn, and every other key is ignored; a rank listing three tied
        // players gets three rows.
        renderTournamentWinnerView(tournamentRanks, 1);
        renderTournamentWinnerView(tournamentRanks, 2);
    }

    void renderTournamentWinnerView(Dictionary<int, List<TournamentOverPlayerModel>> tournamentRanks, int rank)
    {
        // Any failure, such as a missing prefab or a missing TournamentWinnersView, is swallowed,
        // and rows created before it stay in place.
        try
        {
            if (tournamentRanks.ContainsKey(rank) && tournamentRanks[rank] != null)
            {
                List<TournamentOverPlayerModel> modelList = tournamentRanks[rank];

                foreach (TournamentOverPlayerModel model in modelList)
                {
                    var instance = Object.Instantiate(tournamentWinnerViewPrefab);
                    // Views are appended under the parent, which is emptied before each render.
                    instance.transform.SetParent(tournamentWinnersViewParent);
                    // SetParent keeps world transform by default, which can change local scale, so
                    // the scale is reset to 1 here.
                    instance.transform.localScale = Vector3.one;
                    TournamentWinnersView tournamentWinnerView = instance.GetComponent<TournamentWinnersView>();

                    tournamentWinnerView.renderUserRanks(model);
                }
            }
        }
        catch
        {
            // Do nothing
        }
    }

    void exitToLobbyClicked()
    {
        EffectsUpdates.BroadcastButtonClickSound();
        TournamentOverView.instance.isTournamentWonorOverPanel = false;
        TableUpdates.instance.exitToLobby();
    }

    void playAgainClicked()
    {
        EffectsUpdates.BroadcastButtonClickSound();
        TournamentOverView.instance.isTournamentWonorOverPanel = false;
        DisablePanel();
        TableUpdates.instance.playAgainClicked(); 
    }

    void DisablePanel()
    {
        gameObject.SetActive(false);
    }
}
