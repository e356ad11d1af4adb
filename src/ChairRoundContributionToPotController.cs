/*
 * Tracks how much one seat has put in during the current betting round, and sends that seat's
 * chips toward the pot. This happens when the dealer signals that round contributions go to the
 * pot, or when the seat folds. OnChairUpdate stores the latest seat data and contribution. Both
 * move methods read that stored state, and they set the contribution to 0 after a move so the same
 * chips are not sent twice. Start registers the callback on DealerGirlView.instance, so that
 * instance must exist by then.
 */
using UnityEngine;

public class ChairRoundContributionToPotController : MonoBehaviour {

    [SerializeField] public ChairRoundContributionImageView chairRoundContributionImageView;
    [SerializeField] public ChipStackController chipStackController;
    /// <summary>
    /// Null until the first update. Set to 0 after chips move toward the pot.
    /// </summary>
    private long? currentRoundContribution = null;
    ChairRenderingData currentChairRenderingData = null;

    void Start (){
        DealerGirlView.instance.RegisterForRoundContributionToPot (onMoveRoundContributionToPot);
    }

    public void OnChairUpdate (ChairRenderingData chairRenderingData, bool willRoundChange, bool isLastMessageBeforeRoundChange) {
        if (chairRenderingData == null) {
            currentChairRenderingData = null;
            chairRoundContributionImageView.disableView ();
            return;
        }
        currentChairRenderingData = chairRenderingData;
        var chairState = currentChairRenderingData.chair.chairState;
        // A seat that acted by folding moves its chips at once and skips the update below, so the
        // amount moved is the one stored by an earlier update.
        if (chairRenderingData.hasActed && chairState == "folded") {
            onMoveRoundContributionToPotOnFold ();
            return;
        }
        var chairLastAction = chairRenderingData.chair.chairInfo.lastAction;
        // While the round is about to change, the stored amount is kept so a pending move still
        // has something to animate.
        if (!willRoundChange) {
            currentRoundContribution = chairRenderingData.roundContributionValue;
        }
        // On the final message of a round, the seat's lastRoundContribution overrides any value
        // set just above.
        if (isLastMessageBeforeRoundChange && chairRenderingData.hasActed) {
            currentRoundContribution = chairRenderingData.chair.chairInfo.lastRoundContribution;
        }
    }

    public void onMoveRoundContributionToPot () {
        if (currentChairRenderingData == null) {
            return;
        }
        var chairState = currentChairRenderingData.chair.chairState;
        Vector3 targetPosition = TableViewTransformsCache.instance.potRectTr.position;
        // Only active seats with a positive amount move chips, e.g. 0 or null moves nothing.
        if (chairState == "active" && currentRoundContribution.HasValue && currentRoundContribution.Value > 0) {
            chairRoundContributionImageView.renderView (currentChairRenderingData, currentRoundContribution);
            chipStackController.doChipStackMovement (targetPosition, false, true, null);
            currentRoundContribution = 0;
        }
    }
    /// <summary>
    /// No chair state check here, because OnChairUpdate calls this for folded seats.
    /// </summary>
    public void onMoveRoundContributionToPotOnFold () {
        Vector3 targetPosition = TableViewTransformsCache.instance.potRectTr.position;
        if (currentRoundContribution.HasValue && currentRoundContribution.Value > 0) {
            chairRoundContributionImageView.renderView (currentChairRenderingData, currentRoundContribution);
            chipStackController.doChipStackMovement (targetPosition, false, true, null);
            currentRoundContribution = 0;
        }
    }
    
}
