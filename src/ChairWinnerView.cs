/*
 * Shows winner effects on one seat when the dealer reports that seat as a winner. The effects are
 * the winnings amount, sparkle and effects objects, and a winner badge that scales up with an
 * elastic tween. isWinner records that effects are showing, so a later null winners list from
 * TableView hides them again. Start subscribes to both sources, and OnDestroy removes only the
 * TableView handler.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ChairWinnerView : MonoBehaviour {

    [SerializeField] public GameObject chairEffectsObject;
    [SerializeField] public GameObject winnerObject;
    [SerializeField] public GameObject sparkleObject;
    [SerializeField] public ChairIndexController chairIndexController;
    [SerializeField] public WinnerChipsView winnerChipsView;

    private bool isWinner = false;
    private Sequence seq;

    void Start () {
        TableView.onWinnersList += onWinnersList;
        DealerGirlView.instance.RegisterForWinnerChair (onWinnerChairReceived);
    }

    void OnDestroy () {
        TableView.onWinnersList -= onWinnersList;
    }

    /// <summary>
    /// Only a null list clears the effects. isWinner is cleared with them.
    /// </summary>
    public void onWinnersList (List<WinnerChairModel> winners) {
        if (isWinner) {
            if (winners == null) {
                reset ();
                isWinner = false;
            }
        }
    }

    public void onWinnerChairReceived (WinnerChairModel winnerChairModel) {
        var chairIndex = winnerChairModel?.chairIndex;
        // The seat must be active in the hierarchy and its index must match the model's
        // chairIndex; otherwise the report is ignored.
        if (gameObject.activeInHierarchy && winnerChairModel != null && chairIndex.HasValue && chairIndex.Value == chairIndexController.chairIndex) {
            winnerChipsView.renderView (winnerChairModel.winningValue);
            ShowWinner ();
            isWinner = true;
        }
    }

    void ShowWinner () {
        // Only the seat at index 0 plays the clap sound.
        if(chairIndexController.chairIndex == 0) {
            GameplayEffectsUpdates.BroadcastClapsSound();
        }
        chairEffectsObject.SetActive (true);
        sparkleObject.SetActive (true);
        winnerObject.SetActive(true);
        AnimateWinnerObject ();
    }

    void reset () {
        chairEffectsObject.SetActive (false);
        sparkleObject.SetActive (false);
        winnerObject.SetActive (false);
        seq.Kill ();
    }
    void AnimateWinnerObject () {
        // Starting from zero scale makes the badge grow to full size over one second.
        winnerObject.transform.localScale = Vector3.zero;
        seq.Kill ();
        seq = DOTween.Sequence ();
        seq.Append (winnerObject.transform.DOScale (Vector3.one, 1)).SetEase (Ease.InOutElastic);
    }

}
