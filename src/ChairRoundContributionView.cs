/*
 * For each seat update, chooses one of three displays: hide the seat's round contribution, draw a
 * check marker, or show the amount as a label plus chip stack. The label and chips appear either
 * at once or after a chip animation. lastRoundContribution remembers the previous amount so that a
 * change can be told apart from a repeat. currentChairRenderingData holds the seat data the
 * animation callback draws with. A round change, an inactive seat or a showdown clears this
 * memory, so the next update is treated as fresh.
 */
using UnityEngine;
using DG.Tweening;

public class ChairRoundContributionView : MonoBehaviour {

    [SerializeField] public ChairRoundContributionImageView chairRoundContributionImageView;
    [SerializeField] public ChairRoundContributionChipsView chairRoundContributionChipsView;
    /// <summary>
    /// Null means no amount is stored since the last reset. It is compared with the new amount to
    /// choose between a redraw and an animation.
    /// </summary>
    private long? lastRoundContribution = null;
    

    ChairRenderingData currentChairRenderingData = null;

    public void renderView (ChairRenderingData chairRenderingData, bool hasRoundChanged, bool isLastMessageBeforeRoundChange) {

        if (chairRenderingData == null) {
            lastRoundContribution = null;
            currentChairRenderingData = null;
            return;
        }

        //hide roundcontributionview if chairState is not active
        var chairState = chairRenderingData.chair.chairState;
        // Resetting to null here means a zero check early in the next round reaches the
        // check-sprite branch below.
        if (hasRoundChanged || chairState != "active") {
            lastRoundContribution = null;
            chairRoundContributionChipsView.disableView ();
            chairRoundContributionImageView.disableView ();
            return;
        }


        var roundContribution = chairRenderingData.chair.chairInfo.roundContribution;
        if (!roundContribution.HasValue) {
            chairRoundContributionImageView.disableView ();
            chairRoundContributionChipsView.disableView ();
            // Stores null, the same as after a reset.
            lastRoundContribution = roundContribution;
            return;
        }
        
        // A check with nothing stored and a zero amount shows only the check sprite.
        if (chairRenderingData.lastAction == "check" && !lastRoundContribution.HasValue && roundContribution.Value == 0) {
            chairRoundContributionImageView.renderCheckZeroSprite ();
            chairRoundContributionChipsView.disableView ();
            lastRoundContribution = roundContribution;
            return;
        }

        // A check after a nonzero amount, with the new amount 0, keeps showing the previous
        // amount. For example, stored 200 and new 0 draws 200 with chips, then stores 0.
        if (chairRenderingData.lastAction == "check" && lastRoundContribution.HasValue && lastRoundContribution.Value != 0 && roundContribution.Value == 0) {
            chairRoundContributionImageView.renderView (chairRenderingData, lastRoundContribution);
            chairRoundContributionChipsView.renderAllChipsAtOnce ();
            lastRoundContribution = roundContribution;
            return;
        }
        // Here the new nonzero amount is drawn directly, without animation.
        if (chairRenderingData.lastAction == "check" && lastRoundContribution.HasValue && lastRoundContribution.Value != 0 && roundContribution.Value != 0) {
            chairRoundContributionImageView.renderView (chairRenderingData, roundContribution);
            chairRoundContributionChipsView.renderAllChipsAtOnce ();
            lastRoundContribution = roundContribution;
            return;
        }

        // The first message for a seat draws any nonzero amount at once and does not touch
        // lastRoundContribution.
        if (chairRenderingData.isFirstMessage) {
            if (roundContribution.HasValue && roundContribution.Value == 0) {
                chairRoundContributionImageView.disableView ();
                chairRoundContributionChipsView.disableView ();
            } else {
                chairRoundContributionImageView.renderView (chairRenderingData, roundContribution);
                chairRoundContributionChipsView.renderAllChipsAtOnce ();
            }
        } 
        else if (chairRenderingData.hasActed) {
            // On the last message of a round, the seat's lastRoundContribution is used instead of
            // the live value when it is present.
            if (isLastMessageBeforeRoundChange && chairRenderingData.chair.chairInfo.lastRoundContribution.HasValue) {
                roundContribution = chairRenderingData.chair.chairInfo.lastRoundContribution.Value;
            } 
            // roundContribution always has a value here, because the null case returned earlier.
            if (roundContribution.Value == 0) //cleared
            {
                chairRoundContributionImageView.disableView ();
                chairRoundContributionChipsView.disableView ();
            } 
            else if (lastRoundContribution.HasValue && roundContribution.Value == lastRoundContribution.Value) {
                chairRoundContributionImageView.renderView (chairRenderingData, roundContribution);
                chairRoundContributionChipsView.renderAllChipsAtOnce ();
            } 
            else {
                //render text -> animation complete -> render chips
                chairRoundContributionImageView.disableView();
                chairRoundContributionChipsView.disableView();
                // Both values are stored before the animation starts so onAnimationDone can label
                // with them, e.g. 100 followed by 300 animates the chips and then labels 300.
                currentChairRenderingData = chairRenderingData;
                lastRoundContribution = roundContribution;
                chairRoundContributionChipsView.renderAllChipsWithAnimation (onAnimationDone);
            }
        } 
        else {
            // A seat that has not acted only records the amount and leaves the views as they were.
            lastRoundContribution = roundContribution;
        }

        // Reached by every branch that did not return early, so at showdown the next update starts
        // with nothing stored.
        if (chairRenderingData.round == "showdown") {
            lastRoundContribution = null;
            currentChairRenderingData = null;
        }
    }

    /// <summary>
    /// The label is drawn only after the chip animation completes, unless a showdown has dropped
    /// the stored state meanwhile.
    /// </summary>
    void onAnimationDone () {
        if (currentChairRenderingData == null) {
            return;
        }
        // Reads the stored amount when the animation finishes, so an update that arrives during
        // the animation changes what is drawn.
        chairRoundContributionImageView.renderView (currentChairRenderingData, lastRoundContribution);
    }
}
