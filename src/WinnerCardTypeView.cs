/*
 * Drives the winning hand label from table events. On Start it subscribes to the winners list,
 * network reconnect and gameplay pause events, and registers with the dealer view for winner
 * chairs. A winner chair with a hand type shows the panel, while a reconnect, a pause or a null
 * winners list hides it.
 */
using UnityEngine;
using System.Collections.Generic;

public class WinnerCardTypeView : MonoBehaviour
{
    public WinnerCardTypePanelView winnerCardTypePanelView;

    void Start()
    {
        TableView.onWinnersList += onWinnersList;
        DealerGirlView.instance.RegisterForWinnerChair(onWinnerChairModelReceived);
        TableView.onNetworkReconnected += onNetworkReconnected;
        TableView.onGameplayPause += onGameplayPause;
    }

    void OnDestroy()
    {
        TableView.onWinnersList -= onWinnersList;
        TableView.onNetworkReconnected -= onNetworkReconnected;
        TableView.onGameplayPause -= onGameplayPause;
    }

    public void onNetworkReconnected()
    {
        winnerCardTypePanelView.disable();
    }

    public void onGameplayPause()
    {
        winnerCardTypePanelView.disable();
    }

    public void onWinnersList(List<WinnerChairModel> winners)
    {
        if(winners == null)
        {
            // Only a null list hides the panel; a non-null list leaves it as it is.
            winnerCardTypePanelView.disable();
        }
    }

    public void onWinnerChairModelReceived(WinnerChairModel winnerChairModel)
    {
        // A chair without a hand type leaves the panel unchanged.
        if (winnerChairModel == null || winnerChairModel.winningCardsType == null)
        {
            return;
        }
        winnerCardTypePanelView.renderView(winnerChairModel.winningCardsType);
    }
}
