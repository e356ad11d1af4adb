/*
 * Fills the referral bonus panel from the shared main model and shows it. The chips row appears
 * only when the chips bonus is above zero, and the gold row only when the golds bonus is above
 * zero. The share button is wired to start an invite and log an event.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ReferralPanelView : MonoBehaviour {

    public CanvasGroup canvasGroup;
    public Text referralChips;
    public Text referralGolds;
    public GameObject referralBonusChipsView;
    public GameObject referralBonusGoldView;
    public Button shareButton;

    public void renderShareAndInviteView() {
        this.gameObject.SetActive(true);

        MainModel mainModel = MainUpdates.instance.mainModel;
        var rbModel = mainModel.userBonusModel.referralBonusModel; ;

        // With no referral model the panel stays active, but its rows and the share button keep
        // whatever state they had before.
        if (rbModel == null) return;

        if (rbModel.chips != null && rbModel.chips > 0) {
            RenderTextView(referralChips, "$" + NumberWithComma.Format(rbModel.chips.Value));
            referralBonusChipsView.SetActive(true);
        } else {
            referralBonusChipsView.SetActive(false);
        }
        if (rbModel.golds != null && rbModel.golds > 0) {
            RenderTextView(referralGolds, rbModel.golds.Value.ToString());
            referralBonusGoldView.SetActive(true);
        } else {
            referralBonusGoldView.SetActive(false);
        }
        // Clearing the old listeners first keeps repeated renders from stacking handlers, so one
        // click sends one invite.
        shareButton.onClick.RemoveAllListeners();
        shareButton.onClick.AddListener(shareAndInviteClicked);
        }

        public void onSetCanvasGroup(bool isState) {
            canvasGroup.alpha = Convert.ToSingle(isState);
            canvasGroup.blocksRaycasts = isState;
        }

        void shareAndInviteClicked() {
            BranchInvitation.inviteFriendThroughLobby();
            BranchEvent.sendEvent("Invite From Lobby");
        }

        void RenderTextView(Text text, string message) {
            try {
                TextView.Render(text, message);
            } catch (NullTextLabelException) {
            }
        }
    }
