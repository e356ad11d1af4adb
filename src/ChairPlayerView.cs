/*
 * Sends one ChairRenderingData to every sub-view of a seated player's chair. Three flags taken
 * from messageType go to the round-contribution view and controller, which use them to decide when
 * chips are shown or moved. The gifts view is optional and runs last inside a try with an empty
 * catch, so any exception there is swallowed.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using GameUpdates;

public class ChairPlayerView : MonoBehaviour
{
    public ChairAliasNameMetaView chairAliasNameMetaView;
    public ChairProfilePicView chairProfilePicView;
    public ChairAllInEffects chairAllInEffects;
    public ChairRoundContributionView chairRoundContributionView;
    public ChairRoundContributionToPotController chairRoundContributionToPotController;
    public ChairPlayerSFXController chairPlayerSFXController;
    public ChairProfileButtonView chairProfileButtonView;
    public ChairLastActionView chairLastActionView;

    //optional component
    public ChairGiftsView chairGiftsView;

    public void RenderChairPlayer(ChairRenderingData chairRenderingData)
    {
        ChairPlayer chairInfo = chairRenderingData.chair.chairInfo;
        // Each flag is true for exactly one messageType value; all three are false for other
        // messages.
        bool lastActionBeforeRoundChange = chairRenderingData.messageType == "last_action_before_round_change";
        bool roundChange = chairRenderingData.messageType == "round_change";
        bool roundWillChangeMoveChips = chairRenderingData.messageType == "round_will_change_move_chips";

        //Rendering Views
        chairAllInEffects.render(chairRenderingData.lastAction);
        chairProfilePicView.renderImage(chairInfo.profilePicURL, chairInfo.currentLevel);
        chairAliasNameMetaView.render(chairInfo.aliasName, chairRenderingData.chairMeta);
        chairRoundContributionView.renderView(chairRenderingData, roundChange, lastActionBeforeRoundChange);
        chairProfileButtonView.render(chairInfo.userId);
        chairRoundContributionToPotController.OnChairUpdate(chairRenderingData, roundWillChangeMoveChips, lastActionBeforeRoundChange);
        chairPlayerSFXController.renderSFX(chairRenderingData);
        chairLastActionView.renderView(chairRenderingData.lastAction);

        // The gifts view is optional, so it may be null.
        if (chairGiftsView != null)
        {
            try
            {
                if (!chairRenderingData.chairIndex.HasValue || !chairRenderingData.myChairIndex.HasValue)
                {
                    chairGiftsView.disableGiftButton();
                }
                else
                {
                    // Adds myChairIndex and wraps past totalChairs, the inverse of
                    // ChairReorder.reorderChairIndex; e.g. 4 + 4 with 6 chairs gives 2.
                    int normalizedChairIndex = ChairReorder.normalizedChairIndexWrtToIndex(chairRenderingData.chairIndex.Value, chairRenderingData.myChairIndex.Value, chairRenderingData.totalChairs);
                    chairGiftsView.renderView(chairRenderingData, normalizedChairIndex);
                }
            }
            catch { }
        }
    }
}
