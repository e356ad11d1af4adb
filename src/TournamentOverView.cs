/*
 * Collects POP_UP messages from PubSub into a queue and handles one per frame in Update, creating
 * each panel the first time it is needed under this transform. The isTournamentWonorOverPanel
 * flag, cleared by the panels' buttons, blocks a "tournament does not exist" popup while a won,
 * over or not-exists panel is showing. A tournament-over popup is dropped while the won panel
 * reports active, and it closes a showing lost panel first. Popups that are blocked or of other
 * types are dequeued and discarded, not retried.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TournamentOverView : MonoBehaviour
{
    /// <summary>
    /// Set on enable; the panels reach the shared flags through it.
    /// </summary>
    public static TournamentOverView instance = null;

    private TournamentDoesnotExistsView tournamentDoesnotExitsView;
    private UserGameWonPanelView userGameWonPanelView;
    private UserGameLostPanelView userGameLostPanelView;
    private TournamentOverPanelView tournamentOverPanelView;

    private PopUpDelegate popUpDelegate;
    /// <summary>
    /// Filled by onPopUpRequest and drained one item per frame, so three popups arriving together
    /// show over three frames, in arrival order.
    /// </summary>
    private Queue<PopUpModel> lastPopUpModelQueue;

    [HideInInspector]
    public bool isTournamentWonorOverPanel = false;

    [HideInInspector]
    public bool isTournamentLostPanel = false;

    void OnEnable()
    {
        instance = this;

        // An existing queue is kept across disable and enable, so pending popups survive.
        if (lastPopUpModelQueue == null)
        {
            lastPopUpModelQueue = new Queue<PopUpModel>();
        }

        // OnDisable unsubscribes this same delegate instance.
        popUpDelegate = new PopUpDelegate(onPopUpRequest);
        PubSub.Subscribe(PubSubSubscriptionsType.POP_UP, popUpDelegate);
    }

    void OnDisable()
    {
        PubSub.Unsubscribe(PubSubSubscriptionsType.POP_UP, popUpDelegate);
    }

    void Update()
    {
        if (lastPopUpModelQueue.Count > 0)
        {
            // The loading indicator is hidden for every dequeued popup, including ones that are
            // then dropped.
            ProgressLoadingUpdates.BroadcastHideMessage();
            PopUpModel popUpModel = lastPopUpModelQueue.Dequeue();

            if (popUpModel.popUpType == PopUpType.TOURNAMENT_DOES_NOT_EXISTS && !isTournamentWonorOverPanel)
            {
                if (isGameLostPanelRendering()) {
                    userGameLostPanelView.DisablePanel();
                }

                if (tournamentDoesnotExitsView == null) {
                    tournamentDoesnotExitsView = RuntimeObjectGenetor.GenerateAndAssignComponent<TournamentDoesnotExistsView>("TournamentDoesnotExistsView", transform);
                }
                // The flag is set before rendering, so a render that fails still blocks later
                // not-exists popups until a button clears it.
                isTournamentWonorOverPanel = true;
                tournamentDoesnotExitsView.renderPanelView(popUpModel);
            }
            else if (popUpModel.popUpType == PopUpType.USER_GAME_WON)
            {
                if (userGameWonPanelView == null)
                {
                    userGameWonPanelView = RuntimeObjectGenetor.GenerateAndAssignComponent<UserGameWonPanelView>("UserGameWinPanelView", transform);
                }
                userGameWonPanelView.renderPanelView(popUpModel);
                isTournamentWonorOverPanel = true;
            }
            else if (popUpModel.popUpType == PopUpType.USER_GAME_LOST)
            {
                if (userGameLostPanelView == null)
                {
                    userGameLostPanelView = RuntimeObjectGenetor.GenerateAndAssignComponent<UserGameLostPanelView>("UserGameLostPanelView", transform);
                }
                userGameLostPanelView.renderPanelView(popUpModel);
                // A lost panel sets only its own flag, so it never blocks the tournament-over or
                // not-exists popups.
                isTournamentLostPanel = true;
            }
            else if (popUpModel.popUpType == PopUpType.TOURNAMENT_OVER && !isGameWonPanelRendering())
            {
                if (isGameLostPanelRendering())
                {
                    userGameLostPanelView.DisablePanel();
                }
                if (tournamentOverPanelView == null)
                {
                    tournamentOverPanelView = RuntimeObjectGenetor.GenerateAndAssignComponent<TournamentOverPanelView>("TournamentEndViewPanel", transform);
                }
                tournamentOverPanelView.renderPanelView(popUpModel);
                isTournamentWonorOverPanel = true;
            }

            // The flag stays set until a button clears it, so the device sleep timeout is restored
            // to the system setting on every dequeue until then.
            if (isTournamentWonorOverPanel)
            {
                Screen.sleepTimeout = SleepTimeout.SystemSetting;
            }
        }
    }

    /// <summary>
    /// The lost panel exists only after its first popup; before that it counts as not rendering.
    /// </summary>
    bool isGameLostPanelRendering()
    {
        if (userGameLostPanelView == null)
        {
            return false;
        }

        return userGameLostPanelView.isItActive();
    }

    bool isGameWonPanelRendering()
    {
        if (userGameWonPanelView == null)
        {
            return false;
        }

        return userGameWonPanelView.isItActive();
    }

    /// <summary>
    /// The null check covers calls that arrive before OnEnable has created the queue.
    /// </summary>
    public void onPopUpRequest(PopUpModel popUpModel)
    {
        if (lastPopUpModelQueue == null)
        {
            lastPopUpModelQueue = new Queue<PopUpModel>();
        }
        lastPopUpModelQueue.Enqueue(popUpModel);
    }
}
