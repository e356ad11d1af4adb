/*
 * Opens the gameplay settings panel on a GAMEPLAY_SETTINGS pop-up request, creating it under this
 * transform on first use and reusing it after. It closes the panel, if active, when a game-state
 * update has a seated player and a current chair with possible actions. It also closes it on the
 * next frame after a gameplay timeout.
 */
using DG.Tweening;
using UnityEngine;

public class GameplaySettingsView : MonoBehaviour
{
    private GameplaySettingsPanelView gameplaySettingsPanelView;
    private PopUpDelegate popUpDelegate;
    /// <summary>
    /// Set by the timeout event and consumed in Update, which closes the panel and clears the flag
    /// in the frame that follows.
    /// </summary>
    private bool isGameplayTimeOut;

    private void OnEnable()
    {
        popUpDelegate = new PopUpDelegate(onPopUpRequest);
        PubSub.Subscribe(PubSubSubscriptionsType.POP_UP, popUpDelegate);
        TableView.onCurrentPlayerGameState += onCurrentPlayerGameStateUpdate;
        TableView.onGameplayTimedout += onGameplayTimedout;
    }

    private void OnDisable()
    {
        PubSub.Unsubscribe(PubSubSubscriptionsType.POP_UP, popUpDelegate);
        TableView.onCurrentPlayerGameState -= onCurrentPlayerGameStateUpdate;
        TableView.onGameplayTimedout -= onGameplayTimedout;
    }

    public void onPopUpRequest(PopUpModel popUpModel)
    {
        if (popUpModel.popUpType == PopUpType.GAMEPLAY_SETTINGS)
        {
            enableGameplaySettingPanel();
        }
    }

    /// <summary>
    /// enable gameplay setting panel view
    /// </summary>
    public void enableGameplaySettingPanel()
    {
        EffectsUpdates.BroadcastButtonClickSound();
        if (gameplaySettingsPanelView == null)
        {
            gameplaySettingsPanelView = RuntimeObjectGenetor.GenerateAndAssignComponent<GameplaySettingsPanelView>(name: "GameplaySettingPanelView", transform);
        }
        gameplaySettingsPanelView.onShowSettingsPanel();
    }

    private void onCurrentPlayerGameStateUpdate(SubRoomState state, ChairsRenderingData chairsRenderingData)
    {
        if ((state.myChairIndex != null) && (gameplaySettingsPanelView != null) && state.currentChair.possibleActions != null && state.currentChair.possibleActions.Count > 0 && gameplaySettingsPanelView.gameObject.activeInHierarchy == true)
        {
            gameplaySettingsPanelView.onHideSettingsPanel();
        }
    }

    private void onGameplayTimedout()
    {
        isGameplayTimeOut = true;
    }

    private void Update()
    {
        if (isGameplayTimeOut)
        {
            // The flag is cleared even when no panel is open, so a timeout that arrives while the
            // panel is closed does not close a later one.
            if ((gameplaySettingsPanelView != null) && (gameplaySettingsPanelView.gameObject.activeInHierarchy == true))
            {
                gameplaySettingsPanelView.onHideSettingsPanel();
            }
            isGameplayTimeOut = false;
        }
    }
}
