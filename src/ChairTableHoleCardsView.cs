/*
 * Shows the face-down cards dealt to one seat on the table. They are hidden when a non-empty
 * holeCards list arrives or when the seat is waiting. onStartHand hides every card and registers
 * with the dealer, so each dealt card index animates in from the dealer's deal position. The other
 * handlers pass the seat's state to every card controller.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChairTableHoleCardsView : MonoBehaviour {
    [SerializeField] public ChairIndexController chairIndexController;

    [SerializeField] public List<TableCardController> tableCardsController; //holecards related to chair

    List<string> nullHoleCards = new List<string> () {
        null,
        null
    };
    List<string> backHoleCards = new List<string> () {
        "B",
        "B"
    };

    public void onStartHand () {
        DisableAllTableCards ();
        DealerGirlView.instance.RegisterToRecieveHoleCards (chairIndexController.chairIndex, onHoleCardDealt);
    }

    public void onFolded (List<string> holeCards) {

        // With no cards given, each table card handles the fold itself; a non-empty list hides
        // them all instead.
        if (holeCards == null || holeCards.Count == 0) {
            foreach (var tableCardController in tableCardsController) {
                tableCardController.onFolded ();
            }
            return;
        }

        DisableAllTableCards ();
    }

    public void onWaiting () {
        DisableAllTableCards ();
    }

    public void onShowdown (List<string> holeCards) {
        // A null or empty list leaves the cards as they are.
        if (holeCards == null || holeCards.Count == 0) {
            return;
        }
        DisableAllTableCards ();
    }
    public void onGameRunning (List<string> holeCards) {
        // Known cards replace the table cards; with none, each controller gets the running-game
        // state.
        if (holeCards != null && holeCards.Count != 0) {
            DisableAllTableCards ();
            return;
        }
        foreach (var tableCardController in tableCardsController) {
            tableCardController.onGameRunning ();
        }
    }

    public void onHoleCardDealt (int cardIndex) {
        Vector3 fromPosition = TableViewTransformsCache.instance.dealerGirlCardDealRectTr.position;
        // cardIndex must be a valid index into tableCardsController, otherwise the indexer throws.
        TableCardController tableCardController = tableCardsController [cardIndex];
        tableCardController.RenderTableCard (fromPosition);
    }

    private void DisableAllTableCards () {
        foreach (var tableCardController in tableCardsController) {
            tableCardController.Disable ();
        }
    }
}
