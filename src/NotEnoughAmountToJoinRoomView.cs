/*
 * Shows the not-enough-chips panel when a pop-up request of type NOT_ENOUGH_CHIPS_TO_JOIN_ROOM
 * arrives, but only after IAP initialization has been reported. The event handlers only record
 * state: a pending model, a timeout flag and an IAP-ready flag. Update then acts on that state and
 * creates the panel child the first time it is needed. Game-state updates fade the panel out while
 * the player has actions to take and fade it back in afterwards. All subscriptions are added in
 * OnEnable and removed in OnDisable, and an IAP initialization failure loads the Home scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NotEnoughAmountToJoinRoomView : MonoBehaviour
{
    /// <summary>
    /// Created by Update under this object's transform on first use and reused after that; null
    /// until the first pop-up is shown.
    /// </summary>
    NotEnoughAmountToJoinRoomViewPanel notEnoughChipsToJoinRoomViewPanel;
    PopUpDelegate popUpDelegate;
    IAPResultDelegate iapResultDelegate;

    /// <summary>
    /// Pending pop-up data, set by onPopUpRequest and cleared by Update once it is handed to the
    /// panel. If several requests arrive before Update runs, only the last one is shown.
    /// </summary>
    NotEnoughsAmountToJoinRoom lastNotEnoughsAmountToJoinRoomModel;
    /// <summary>
    /// Reset to false on every OnEnable, so after each enable the panel stays hidden until an
    /// initialization-complete event arrives while subscribed.
    /// </summary>
    bool isIAPInitialized = false;

    /// <summary>
    /// Holds whichever instance ran Awake last.
    /// </summary>
    public static NotEnoughAmountToJoinRoomView instance;
    /// <summary>
    /// Set by the gameplay-timeout event and consumed and cleared by the next Update.
    /// </summary>
    private bool isGameplayTimeOut = false;

    void Awake() {
        instance = this;
    }

    void OnEnable() {
        // The delegate is kept in a field so that OnDisable can pass the same instance to
        // Unsubscribe.
        popUpDelegate = new PopUpDelegate(onPopUpRequest);
        PubSub.Subscribe(PubSubSubscriptionsType.POP_UP, popUpDelegate);

        iapResultDelegate = new IAPResultDelegate(onIAPResult);
        PubSub.Subscribe(PubSubSubscriptionsType.IAP_RESULT, iapResultDelegate); 

        TableView.onCurrentPlayerGameState += onCurrentPlayerGameStateUpdate;
        TableView.onGameplayTimedout += onGameplayTimedout;

        UnityIAPManager.onIAPInitializationComplete += onIAPInitializationComplete;
        UnityIAPManager.onIAPInitializationFailed += onIAPInitializationFailed;
        isIAPInitialized = false;
    }

    void OnDisable() {
        PubSub.Unsubscribe(PubSubSubscriptionsType.POP_UP, popUpDelegate);
        PubSub.Unsubscribe(PubSubSubscriptionsType.IAP_RESULT, iapResultDelegate); 
        
        TableView.onCurrentPlayerGameState -= onCurrentPlayerGameStateUpdate;
        TableView.onGameplayTimedout -= onGameplayTimedout;

        UnityIAPManager.onIAPInitializationComplete -= onIAPInitializationComplete;
        UnityIAPManager.onIAPInitializationFailed -= onIAPInitializationFailed;
    }
    
    void Update() {
        // A request that arrives before IAP is ready stays pending and is shown on the first frame
        // after the ready flag turns true.
        if (lastNotEnoughsAmountToJoinRoomModel != null && isIAPInitialized) {
            // Don't render, if IAP stuff is not loaded
            Debug.Log("Enabling NotEnoughChips view");

            if(notEnoughChipsToJoinRoomViewPanel == null)
                notEnoughChipsToJoinRoomViewPanel = RuntimeObjectGenetor.GenerateAndAssignComponent<NotEnoughAmountToJoinRoomViewPanel>(
                    "NotEnoughAmountToJoinRoomViewPanel", transform) as NotEnoughAmountToJoinRoomViewPanel;

            notEnoughChipsToJoinRoomViewPanel.enable(lastNotEnoughsAmountToJoinRoomModel);

            // Cleared after the hand-off; otherwise the next frame would call enable again, and
            // enable toggles the panel off.
            lastNotEnoughsAmountToJoinRoomModel = null;
        }

        // Restoring the canvas group before disabling means a panel faded out by
        // onCurrentPlayerGameStateUpdate comes back visible and clickable the next time it is
        // activated.
        if(isGameplayTimeOut) {
            if(notEnoughChipsToJoinRoomViewPanel != null && notEnoughChipsToJoinRoomViewPanel.gameObject.activeInHierarchy) {
                notEnoughChipsToJoinRoomViewPanel.onSetCanvasGroup(true);
                notEnoughChipsToJoinRoomViewPanel.disable();
            }

            // The flag is cleared even when no panel is showing, so a timeout affects only the
            // frame in which it is seen.
            isGameplayTimeOut = false;
        }
    }

    public void onPopUpRequest(PopUpModel popUpModel) {
        if (popUpModel.popUpType == PopUpType.NOT_ENOUGH_CHIPS_TO_JOIN_ROOM) {
            // The data is cast on the assumption that this pop-up type always carries a
            // NotEnoughsAmountToJoinRoom; requests of any other type are ignored.
            lastNotEnoughsAmountToJoinRoomModel = (NotEnoughsAmountToJoinRoom) popUpModel.data;
        }
    }

    /// <summary>
    /// The result is not inspected, so a purchase that succeeds or fails closes the panel either
    /// way.
    /// </summary>
    public void onIAPResult(IAPResult result) {
        disableView();
    }

    public void disableView() {
        if (notEnoughChipsToJoinRoomViewPanel != null) {
            notEnoughChipsToJoinRoomViewPanel.disable();
        }
    }

    /// <summary>
    /// Acts only when the player has a chair and the panel exists. If the current chair has at
    /// least one possible action, an active panel is made invisible and stops blocking raycasts. If
    /// the action list is null or empty and the panel had been faded to alpha 0, it is shown again.
    /// For example, an update with 2 actions hides it, and a later update with 0 actions restores
    /// it.
    /// </summary>
    void onCurrentPlayerGameStateUpdate(SubRoomState state, ChairsRenderingData chairsRenderingData) {
        if (state.myChairIndex != null && notEnoughChipsToJoinRoomViewPanel != null) {
            if(state.currentChair.possibleActions != null && state.currentChair.possibleActions.Count > 0 
                && notEnoughChipsToJoinRoomViewPanel.gameObject.activeInHierarchy) {
                notEnoughChipsToJoinRoomViewPanel.onSetCanvasGroup(false);
            } else if(state.currentChair.possibleActions == null && notEnoughChipsToJoinRoomViewPanel.gameObject.activeInHierarchy 
                && notEnoughChipsToJoinRoomViewPanel.canvasGroup.alpha == 0f) {
                notEnoughChipsToJoinRoomViewPanel.onSetCanvasGroup(true);
            } else if(state.currentChair.possibleActions != null && state.currentChair.possibleActions.Count == 0 
                && notEnoughChipsToJoinRoomViewPanel.gameObject.activeInHierarchy 
                && notEnoughChipsToJoinRoomViewPanel.canvasGroup.alpha == 0f) {
                notEnoughChipsToJoinRoomViewPanel.onSetCanvasGroup(true);
            }
        }
    }

    /// <summary>
    /// Only sets the flag; the hiding is done in Update.
    /// </summary>
    void onGameplayTimedout()
	{
        isGameplayTimeOut = true;
    }

    public void onIAPInitializationComplete() {
        Debug.Log("Unity IAP Manager Initialization Done in NotEnoughChips");
        isIAPInitialized = true;
    }
    
    public void onIAPInitializationFailed() {
        Debug.LogError("Unity IAP Manager Initialization Failed in NotEnoughChips");
        isIAPInitialized = false;
        // Besides clearing the flag, a failure leaves the table by loading the Home scene.
        SceneManager.LoadScene("Home");
    }
    
    /// <summary>
    /// Returns false when the panel has never been created.
    /// </summary>
    public bool isCurrentlyActive() {
        if (notEnoughChipsToJoinRoomViewPanel == null) 
            return false;
        return notEnoughChipsToJoinRoomViewPanel.gameObject.activeInHierarchy;
    }
}
