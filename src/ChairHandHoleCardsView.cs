/*
 * Drives the HandCardController list that shows a chair's hole cards in the player's hand,
 * answering state calls from ChairHoleCardsView. The card at index i goes to controller i, so
 * holeCards must not be longer than handCardsController. A null or empty card list disables every
 * controller, except in onShowdown, which leaves the cards as they are.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChairHandHoleCardsView : MonoBehaviour
{
    public List<HandCardController> handCardsController;

    public void onStartHand()
    {
        DisableAllHandCards();
    }

    public void onNetworkReconnected()
    {
        foreach (var item in handCardsController)
        {
            item.disable();
        }
    }

    public void onGameplayPause()
    {
        foreach (var item in handCardsController)
        {
            item.disable();
        }
    }

    public void onBigBlindBet(List<string> holeCards)
    {
    }

    public void onWaiting()
    {
        DisableAllHandCards();
    }

    /// <summary>
    /// A fold with known cards passes each card to its controller's onFolded instead of hiding it.
    /// </summary>
    public void onFolded(List<string> holeCards)
    {
        if (holeCards != null && holeCards.Count > 0)
        {
            for (int i = 0; i < holeCards.Count; i++)
            {
                var controller = handCardsController[i];
                controller.onFolded(holeCards[i]);
            }
        }
        else
        {
            DisableAllHandCards();
        }
    }

    public void onGameRunning(List<string> holeCards)
    {
        if (holeCards == null || holeCards.Count == 0)
        {
            DisableAllHandCards();
        }
        else
        {
            StartCoroutine(RenderHandCardsView(holeCards));
        }
    }

    public void onShowdown(List<string> holeCards)
    {
        if (holeCards != null && holeCards.Count > 0)
        {
            StartCoroutine(RenderHandCardsView(holeCards));
        }
    }

    void DisableAllHandCards()
    {
        foreach (var card in handCardsController)
        {
            card.disable();
        }
    }

    /// <summary>
    /// Renders one card per frame, since each iteration yields until the next frame.
    /// </summary>
    IEnumerator RenderHandCardsView(List<string> holeCards)
    {
        for (int i = 0; i < holeCards.Count; i++)
        {
            var handcardController = handCardsController[i];
            handcardController.renderCard(holeCards[i]);
            yield return null;
        }
    }
}
