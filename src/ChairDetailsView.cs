/*
 * Passes one chair's data to its player, hole-card and timer subviews in that order. The timer
 * view receives the table's current chair index, elapsed action time and timeout alongside this
 * chair's index, so it can compare them.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ChairDetailsView : MonoBehaviour
{

    public ChairPlayerView chairPlayerView;
    public ChairHoleCardsView chairHoleCardView;
    public ChairTimerView chairTimerView;
    public RectTransform chairRectTr;

    public void RenderChairDetails(ChairsRenderingData chairsRenderingData, int chairIndex, Chair chair)
    {
        chairPlayerView.RenderChairPlayer(new ChairRenderingData(chairsRenderingData, chair, chairIndex));
        chairHoleCardView.RenderHoleCards(chairsRenderingData, chair, chairIndex);
        chairTimerView.RenderChairTimerView(chairIndex, chairsRenderingData.currentChairIndex,chairsRenderingData.actionTimeElapsed, chairsRenderingData.timeoutInSeconds);
    }

}
