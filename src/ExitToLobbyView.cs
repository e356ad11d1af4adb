/*
 * Listens on the POP_UP channel while enabled. For an EXIT_TO_LOBBY request it plays the click
 * sound and shows the exit panel. The panel is generated under this transform on first use and
 * reused afterwards.
 */
using DG.Tweening;
using UnityEngine;

public class ExitToLobbyView : MonoBehaviour
{
    private ExitToLobbyPanelView exitToLobbyPanelView;
    private PopUpDelegate popUpDelegate;

    private void OnEnable()
    {
        popUpDelegate = new PopUpDelegate(onPopUpRequest);
        PubSub.Subscribe(PubSubSubscriptionsType.POP_UP, popUpDelegate);
    }

    private void OnDisable()
    {
        PubSub.Unsubscribe(PubSubSubscriptionsType.POP_UP, popUpDelegate);
    }

    public void onPopUpRequest(PopUpModel popUpModel)
    {
        if (popUpModel.popUpType == PopUpType.EXIT_TO_LOBBY)
        {
            enableExitToLobbyPanel();
        }
    }

    /// <summary>
    /// enable exit to lobby panel view
    /// </summary>
    public void enableExitToLobbyPanel()
    {
        EffectsUpdates.BroadcastButtonClickSound();
        // The panel is created once and cached. Later requests only call its show method again,
        // which re-reads the room type each time.
        if(exitToLobbyPanelView == null)
        {
            exitToLobbyPanelView = RuntimeObjectGenetor.GenerateAndAssignComponent<ExitToLobbyPanelView>(name: "ExitToLobbyPanelView", transform);
        }
        exitToLobbyPanelView.onShowExitToLobbyPanel();
    }
}
