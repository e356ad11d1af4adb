using DG.Tweening;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Free-chips claim pop-up for a verified offer code: shows the chips and golds the code grants
/// and redeems it on claim. The server outcome is applied in Update.
/// </summary>
public class FreeChipsControllerView : MonoBehaviour {

    public Transform freeChipsBGTr;
    public GameObject chipsView;
    public GameObject goldsView;
    public Text chipsValueText;
    public Text goldsValueText;
    public Button claimButton;
    public CloseButtonView closeButton;

    /// <summary>
    /// Set by server callbacks and read in Update, so UI changes after a redeem happen on the main
    /// loop.
    /// </summary>
    bool isClaimSuccess = false;
    bool isClaimError = false;
    Sequence seq;

    public void onEnableFreeChipsToClaimPanel (FreeChipsBonusModel freeChipsBonusModel) {
        gameObject.SetActive (true);
        closeButton.renderCloseButtonView (onPanelExitAnim);
        // The panel is reused; the old claim listener is removed so one tap redeems only the
        // current code.
        claimButton.onClick.RemoveAllListeners ();
        claimButton.onClick.AddListener (() => {
            onClaimFreeChipsClicked (freeChipsBonusModel.offerCode);
        });

        // A null or zero amount hides its row.
        if (freeChipsBonusModel.chips != null && freeChipsBonusModel.chips > 0) {
            chipsView.SetActive (true);
            RenderTextView (chipsValueText, "$" + NumberWithComma.Format (freeChipsBonusModel.chips.Value));
        } else {
            chipsView.SetActive (false);
        }
        if (freeChipsBonusModel.golds != null && freeChipsBonusModel.golds > 0) {
            goldsView.SetActive (true);
            RenderTextView (goldsValueText, freeChipsBonusModel.golds.Value.ToString ());
        } else {
            goldsView.SetActive (false);
        }
        isAllButtonActive (true);
        InitObjects ();
    }

    private void InitObjects () {
        freeChipsBGTr.localScale = Vector3.one;
        freeChipsBGTr.localPosition = new Vector3 (0, 0, -300);
        onPanelEntryAnim ();
    }

    private void onPanelEntryAnim () {
        GameplayEffectsUpdates.BroadcastPopUpWin ();
        seq.Kill (false);
        seq = DOTween.Sequence ();
        seq.Append (freeChipsBGTr.DOLocalMove (Vector3.zero, 0.3f).SetEase (Ease.InOutElastic));
    }

    public void onPanelExitAnim () {
        seq.Kill (false);
        seq = DOTween.Sequence ();
        // The panel is deactivated only after shrinking to zero; InitObjects restores the scale on
        // the next open.
        seq.Append (freeChipsBGTr.DOScale (Vector3.zero, 0.3f).SetEase (Ease.InOutBounce)).OnComplete (onDisablePanel);
    }

    private void Update () {
        // Success closes the panel; an error only hides the loader and re-enables the buttons so
        // the player can retry or close.
        if (isClaimSuccess) {
            ProgressLoadingUpdates.BroadcastHideMessage ();
            isAllButtonActive (true);
            onPanelExitAnim ();
            isClaimSuccess = false;
        } else if (isClaimError) {
            ProgressLoadingUpdates.BroadcastHideMessage ();
            isAllButtonActive (true);
            isClaimError = false;
        }
    }

    void onClaimFreeChipsClicked (string offerCode) {
        EffectsUpdates.BroadcastButtonClickSound ();
        ProgressLoadingUpdates.BroadcastShowMessage ();
        new FreeChipsClaimApi ().redeeemFreeChipsToClaim (BonusChannel.verifyRedeemFreeChipsBonus (offerCode), onFreeChipsClaimSuccess, onFreeChipsClaimError, onFreeChipsClaimTimeout);
        isAllButtonActive (false);
    }

    /// <summary>
    /// A redeemed code is cleared from the main model, so entering Home again no longer offers it.
    /// </summary>
    public void onFreeChipsClaimSuccess (ChannelResponse response) {
        JObject channelResp = response.data;
        if ((bool) channelResp ["success"]) {
            Debug.Log ("Free Chips Claim Received");
            MainUpdates.instance.mainModel.freeChipsBonusModel = null;
            BonusUpdates.BroadcastBonusReceivedSnackbarMessage (new BonusSnackbarModel (BonusSnackbarType.FREE_CHIPS));
            EffectsUpdates.BroadcastAddChipsAnimation ();
            GAUpdates.BroadcastFreeChipsClaimedEvent ();
            isClaimSuccess = true;
        } else {
            BonusUpdates.BroadcastUnknownErrorSnackbarMessage ();
            isClaimError = true;
            isClaimSuccess = false;
        }
    }

    public void onFreeChipsClaimError (ChannelResponse response) {
        Debug.LogError ("Free Chips Claim Error: " + response.data.ToString ());
        BonusUpdates.BroadcastUnknownErrorSnackbarMessage ();
        isClaimError = true;
        isClaimSuccess = false;
    }

    public void onFreeChipsClaimTimeout (ChannelResponse response) {
        Debug.Log ("Free Chips Claim Timeout: " + response.data.ToString ());
        BonusUpdates.BroadcastUnknownErrorSnackbarMessage ();
        isClaimError = true;
        isClaimSuccess = false;
    }

    /// <summary>
    /// Locks both buttons while a redeem is pending so it cannot be sent twice or closed
    /// mid-request.
    /// </summary>
    private void isAllButtonActive (bool isTrue) {
        closeButton.setButtonInteractable (isTrue);
        claimButton.interactable = isTrue;
    }

    private void onDisablePanel () {
        gameObject.SetActive (false);
    }

    private void RenderTextView (Text text, string message) {
        try {
            TextView.Render (text, message);
        } catch (NullTextLabelException) {
        }
    }
}
