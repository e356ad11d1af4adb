/*
 * Shows the panel for a tournament that does not exist. It rebinds its buttons on each render,
 * clearing old listeners first so repeated renders don't stack handlers. Both buttons clear
 * TournamentOverView's won-or-over flag so later popups can show. Play again hides the panel
 * before returning to play; exit leaves it active.
 */
using UnityEngine;
using UnityEngine.UI;

public class TournamentDoesnotExistsView : MonoBehaviour
{
    public Button exitToLobby;
    public Button playAgain;

    public void renderPanelView(PopUpModel popUpModel)
    {
        gameObject.SetActive(true);

        exitToLobby.onClick.RemoveAllListeners();
        exitToLobby.onClick.AddListener(() => { exitToLobbyClicked(); });

        playAgain.onClick.RemoveAllListeners();
        playAgain.onClick.AddListener(() => { playAgainClicked(); });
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
