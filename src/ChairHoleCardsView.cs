/*
 * Chooses, for one chair, which hole-card state to push to the table view and the hand view, based
 * on gameStatus, messageType and chairState. Branches are tested in order and only the first match
 * runs: a missing or "stopped" status beats every message, and a showdown message beats a folded
 * chair state. Network-reconnect and pause events from TableView go only to the hand view.
 */
using System.Collections.Generic;
using UnityEngine;
using GameUpdates;

public class ChairHoleCardsView : MonoBehaviour
{
    List<string> nullHoleCards = new List<string> { null, null };
    List<string> backHoleCards = new List<string> {
        Constant.CARD_BACK,
        Constant.CARD_BACK
    };

    public ChairTableHoleCardsView tableHoleCardsView;
    public ChairHandHoleCardsView handHoleCardsView;

    /// <summary>
    /// Subscribed in Start and removed in OnDestroy, so a disabled but living object still gets
    /// these events.
    /// </summary>
    void Start() {
        TableView.onNetworkReconnected += onNetworkReconnected;
        TableView.onGameplayPause += onGameplayPause;
    }

    void OnDestroy() {
        TableView.onNetworkReconnected -= onNetworkReconnected;
        TableView.onGameplayPause -= onGameplayPause;
    }

    void onNetworkReconnected() {
        handHoleCardsView.onNetworkReconnected();
    }

    void onGameplayPause() {
        handHoleCardsView.onGameplayPause();
    }

    public void RenderHoleCards(ChairsRenderingData chairsRenderingData, Chair chair, int chairIndex)
    {

        if (string.IsNullOrEmpty(chairsRenderingData.gameStatus) ||
            chairsRenderingData.gameStatus == "stopped" ||
            chair.chairState == "waiting"
            ) {
                handHoleCardsView.onWaiting();
                tableHoleCardsView.onWaiting();
        } else if (chairsRenderingData.messageType == "start_hand" && chair.chairState == "active") {
                tableHoleCardsView.onStartHand();
                handHoleCardsView.onStartHand();
        }
        else if (chairsRenderingData.messageType == "small_blind_bet")
        {
            // The small blind message changes neither view.
            Debug.Log("Small Blind Message");
        }
        else if (chairsRenderingData.messageType == "showdown")
        {
            tableHoleCardsView.onShowdown(chair.chairInfo.holeCards);
            handHoleCardsView.onShowdown(chair.chairInfo.holeCards);
        }
        else if (chair.chairState == "folded")
        {
            handHoleCardsView.onFolded(chair.chairInfo.holeCards);
            tableHoleCardsView.onFolded(chair.chairInfo.holeCards);
        }
        else if (chairsRenderingData.messageType == "big_blind_bet" || chairsRenderingData.gameStatus == "running")
        {
            tableHoleCardsView.onGameRunning(chair.chairInfo.holeCards);
            handHoleCardsView.onGameRunning(chair.chairInfo.holeCards);
        }
    }
}
