/*
 * Forwards each chairs update: the dealer button gets the reordered dealer index, and each
 * ChairView renders the chair at the same list position.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChairsView : MonoBehaviour {

    public ChairsDealerButtonView chairsDealerButtonView;
    public List<ChairView> chairViewList;

    public void onChairsUpdate (ChairsRenderingData chairsRenderingData) {
        chairsDealerButtonView.render (chairsRenderingData.dealerChairIndex);
        RenderChairs (chairViewList, chairsRenderingData);
    }

    public void RenderChairs (List<ChairView> chairViewList, ChairsRenderingData chairsRenderingData) {
        if (chairsRenderingData != null && chairsRenderingData.chairs != null && chairsRenderingData.chairs.Count > 0) {
            // With more chairs than views, the indexer throws and the catch stops at that seat;
            // the seats before it keep their update.
            try {
                for (int i = 0; i < chairsRenderingData.chairs.Count; i++) {
                    var chair = chairsRenderingData.chairs [i];
                    var chairView = chairViewList [i];
                    chairView.RenderChairView (chairsRenderingData, i, chair);
                }
            } catch {}
        }
    }
}
