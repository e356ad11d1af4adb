/*
 * Shows a chair's winning amount and runs its chip-stack movement with the pot position as target
 * and no completion callback.
 */
using UnityEngine;

public class WinnerChipsView : MonoBehaviour {
    public ChairWinningValueImageView chairWinningValueImageView;

    public ChipStackController chipStackController;

    public void renderView(long? winningValue)
    {
        chairWinningValueImageView.renderView(winningValue);
        Vector3 centerPos = TableViewTransformsCache.instance.potRectTr.position;
        chipStackController.doChipStackMovement(centerPos, true, true, null);
    }
}
