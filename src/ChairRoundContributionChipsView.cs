/*
 * Shows or hides a chair's round-contribution chip stack through its CanvasGroup, and passes chip
 * movement to ChipStackController starting from chairRoundContributionStartTr.
 * renderAllChipsAtOnce moves without animation, renderAllChipsWithAnimation passes a callback for
 * when movement ends, and disableView resets the stack before hiding.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(CanvasGroup))]
public class ChairRoundContributionChipsView : MonoBehaviour
{
    public Transform chairRoundContributionStartTr;
    public ChipStackController chipStackController;
    /// <summary>
    /// RequireComponent makes the CanvasGroup exist; it is looked up on each access.
    /// </summary>
    CanvasGroup canvasGroup => GetComponent<CanvasGroup>();

    public void renderAllChipsAtOnce()
    {
        enableView();
        chipStackController.moveAllChipsAtOnce(chairRoundContributionStartTr.position, true, false);
    }

    public void renderAllChipsWithAnimation(System.Action onAnimationDone)
    {
        enableView();
        chipStackController.doChipStackMovement(chairRoundContributionStartTr.position, true, false, onAnimationDone);
    }

    void enableView()
    {
        onSetCanvasGroup(true);
    }

    public void disableView()
    {
        chipStackController.Reset();
        onSetCanvasGroup(false);
    }

    void onSetCanvasGroup(bool isState)
    {
        // Convert.ToSingle gives 1 for true and 0 for false; raycasts and interaction stay off in
        // both states.
        canvasGroup.alpha = System.Convert.ToSingle(isState);
        canvasGroup.blocksRaycasts = false;
        canvasGroup.interactable = false;
    }

}
