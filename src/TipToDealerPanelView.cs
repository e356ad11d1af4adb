/*
 * Moves a seat's chip stack to the dealer's tip point. On completion it raises the
 * tip-animation-done effect with the tipper's alias, which the balloon and button views listen
 * for.
 */
using UnityEngine;

public class TipToDealerPanelView : MonoBehaviour {
    public ChipStackController chipStackController;

    /// <summary>
    /// Stored so onMoveComplete can report it. A new call before completion overwrites it.
    /// </summary>
    private string currentAliasName = null;

    public void renderTipToDealer(string aliasName)  {
        currentAliasName = aliasName;
        PlayMoveToDealerAnimation();
    }

    //Methods for animation
    private void PlayMoveToDealerAnimation()  {
        Vector3 dealerTipPos = TableViewTransformsCache.instance.dealerGirlTipRectTr.position;
        chipStackController.doChipStackMovement(dealerTipPos, false, true, onMoveComplete);
    }

    public void onMoveComplete()  {
        GameplayEffectsUpdates.BroadcastTipDealerAnimationDone(currentAliasName);
    }
}
