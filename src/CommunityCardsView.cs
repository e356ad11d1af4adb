/*
 * Keeps the table's community-card slots in step with room state. Each state update maps list
 * positions to slots and records which slot holds each card string. Each slot then decides whether
 * to deal, show or hide its card. Winner events from DealerGirlView use that map to highlight the
 * cards of each winning hand. Pause, reconnect, an empty card list or a first message clear the
 * map and reset every slot.
 */
using System.Collections.Generic;
using UnityEngine;

public class CommunityCardsView : MonoBehaviour {
    public List<CommunityCardView> communityCardsViewList;

    /// <summary>
    /// Maps each card string to the slot showing it. It is filled during rendering and cleared on
    /// hand reset.
    /// </summary>
    private Dictionary<string, CommunityCardView> communityCardMap;

    void Start() { 
        TableView.onCommunityCards += onCommunityCardsUpdate;
        TableView.onGameplayPause += onHandReset;
        TableView.onNetworkReconnected += onHandReset;
        communityCardMap = new Dictionary<string, CommunityCardView>();
        // Relies on DealerGirlView.instance, which that view sets in its Awake, so it is available
        // by Start.
        DealerGirlView.instance.RegisterForWinnerChair(onWinnerChair);
    }

    void OnDestroy() {
        TableView.onCommunityCards -= onCommunityCardsUpdate;
        TableView.onGameplayPause -= onHandReset;
        TableView.onNetworkReconnected -= onHandReset;
    }

    public void onHandReset() {
        communityCardMap.Clear();
        for(int index = 0 ; index < communityCardsViewList.Count ; index++) {
            CommunityCardView communityCardView = communityCardsViewList[index];
            communityCardView.resetCommunityCard();
        }
    }

    public void onWinnerChair(WinnerChairModel winnerChairModel) {
        if(winnerChairModel == null || winnerChairModel.winningCards == null) {
            return;
        }

        // Everything is dimmed first, so when several winners are shown in turn only the current
        // winner's cards stay highlighted.
        foreach(CommunityCardView communityCardView in communityCardsViewList) {
            communityCardView.resetWinningCard();
        }

        // A winning card with no slot in the map throws KeyNotFoundException. The exception is
        // caught and that card is skipped.
        foreach(string card in winnerChairModel.winningCards) {
            try {
                CommunityCardView communityCardView = communityCardMap[card];
                communityCardView.renderAsWinningCard();
            } catch {
            }
        }
    }

    public void onCommunityCardsUpdate(SubRoomState state)  {
        List<string> communityCards = state.communityCards;
        bool isFirstMessage = state.isFirstMessage;

        if(communityCards == null) {
            return;
        }

        // An empty list starts a new hand, and a first message carries full state. In both cases
        // the slots reset and then render without the deal path for a first message.
        if(communityCards.Count == 0 || isFirstMessage) {
            onHandReset();
        }

        RenderCommunityCards(communityCards, isFirstMessage, state.currentRound);
    }

    public void RenderCommunityCards(List<string> communityCards, bool isFirstMessage, string currentRound) {
        // Slot 0's position is the intermediate stop used when slots 1 and 2 slide in.
        Vector3 flopCenterPosition = communityCardsViewList[0].cardImageRectTr.position;

        for(int index = 0 ; index < communityCardsViewList.Count ; index++) {
            CommunityCardView communityCardView = communityCardsViewList[index];
            // Slots beyond the end of the list get null and are hidden.
            string card = communityCardAtIndexOfView(communityCards, index);
            addCommunityCardViewToMap(card, communityCardView);
            communityCardView.renderCardImage(flopCenterPosition, card, index, isFirstMessage, currentRound);
        }
    }

    private string communityCardAtIndexOfView(List<string> communityCards, int index) {
        try {
            string communityCard = communityCards[index];
            return communityCard;
        }
        catch (System.ArgumentOutOfRangeException) {
            return null;
        }
    }

    private void addCommunityCardViewToMap(string card, CommunityCardView communityCardView) {
        if(card == null) {
            return;
        }
        
        try {
            // Adding a card already in the map throws. The exception is ignored, so the first slot
            // recorded for a card stays mapped across repeated updates.
            communityCardMap.Add(card, communityCardView);
        } catch {
        } 
    }
}
