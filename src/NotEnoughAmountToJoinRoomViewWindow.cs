/*
 * Fills a fixed list of IAP item views with the recommended IAPs. Each enable call first disables
 * every view, then gives the i-th IAP to the i-th view.
 */
using System.Collections.Generic;
using UnityEngine;

public class NotEnoughAmountToJoinRoomViewWindow : MonoBehaviour
{
    public List<NotEnoughAmountToJoinRoomIAPItemView> notEnoughChipsToJoinRoomIAPItemsView;
    public void enable(NotEnoughsAmountToJoinRoom notEnoughChipsToJoinRoom) {
        disableAllIAPItems();

        List<IAPModel> matchingIAPs = notEnoughChipsToJoinRoom.recommendedIAPs;

        // With a null list, every item view stays disabled.
        if (matchingIAPs == null)
            return;
            
        renderRecommendedIAPItems(matchingIAPs, notEnoughChipsToJoinRoom.iapType);
    }

    void disableAllIAPItems() {
        foreach(NotEnoughAmountToJoinRoomIAPItemView itemView in notEnoughChipsToJoinRoomIAPItemsView) {
            itemView.disableItem();
        }
    }

    private void renderRecommendedIAPItems(List<IAPModel> matchingIAPs, NotEnoughsAmountToJoinRoom.IAPType iapType) {
        // When there are more IAPs than views, indexing past the list throws and the empty catch
        // swallows it, so the extra IAPs are not shown. The same catch also hides any exception
        // raised by setIAPInfo.
        for(int i = 0; i < matchingIAPs.Count; i++) {
            try {
                notEnoughChipsToJoinRoomIAPItemsView[i].setIAPInfo(matchingIAPs[i], iapType, this);
            } catch {}
        }
    }

    /// <summary>
    /// Passes the flag to every view unchanged; true makes the item buttons clickable.
    /// </summary>
    public void disableAllIAPItemButtons(bool isTrue) {
        foreach(NotEnoughAmountToJoinRoomIAPItemView itemView in notEnoughChipsToJoinRoomIAPItemsView) {
            itemView.setClickButtonInteractble(isTrue);
        }
    }
}
