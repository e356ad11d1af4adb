/*
 * Wires the lobby tournaments button and the quick-game button on Awake. Both broadcast a
 * LOBBY_ITEM_CLICK with data "sit-n-go". The tournaments button plays a click sound and sends
 * TOURNAMENTS after 0.2 s; the quick button sends QUICKPLAY_TOURNAMENTS at once.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LobbyTournamentsButtonListener : MonoBehaviour
{

    public Button lobbyTournamentsButton;
    public Button TournamentQuickGameButton;

    private void Awake()
    {
        addButtonListener();
    }

    private void addButtonListener()
    {
        lobbyTournamentsButton.onClick.RemoveAllListeners();
        lobbyTournamentsButton.onClick.AddListener(onLobbyTournamentsButtonClicked);
        TournamentQuickGameButton.onClick.RemoveAllListeners();
        TournamentQuickGameButton.onClick.AddListener(onQuickGameButtonClicked);
    }


    private void onLobbyTournamentsButtonClicked() {
        EffectsUpdates.BroadcastButtonClickSound();
        // Invoke finds the method by its name string, so renaming executeButtonAction breaks this
        // call without a compile error.
        Invoke("executeButtonAction", 0.2f);
    }

    private void executeButtonAction() {
        GAUpdates.BroadcastSelectedTournamentGameEvent();
        LobbyViewItemClickModel lobbyItemClickModel = new LobbyViewItemClickModel();
        lobbyItemClickModel.type = LobbyViewItemClickType.TOURNAMENTS;
        lobbyItemClickModel.data = "sit-n-go";
        PubSub.Broadcast(PubSubSubscriptionsType.LOBBY_ITEM_CLICK, lobbyItemClickModel);
        // Cancels any calls still pending from repeated clicks inside the 0.2 s window, so a quick
        // burst of taps broadcasts once.
        CancelInvoke("executeButtonAction");
    }

    void onQuickGameButtonClicked() {

        LobbyViewItemClickModel lobbyItemClickModel = new LobbyViewItemClickModel();
        lobbyItemClickModel.type = LobbyViewItemClickType.QUICKPLAY_TOURNAMENTS;
        lobbyItemClickModel.data = "sit-n-go";
        PubSub.Broadcast(PubSubSubscriptionsType.LOBBY_ITEM_CLICK, lobbyItemClickModel);

    }
}
