/*
 * Places the dealer button on the seat with the given index. The first time it jumps there; on
 * later updates it moves there in a 0.35-second tween. A null index hides the button, and an index
 * outside chairsDealerButtonTr throws, which the catch turns into hiding it.
 */
using UnityEngine;
using DG.Tweening;

public class ChairsDealerButtonView : MonoBehaviour {

    public Transform[] chairsDealerButtonTr;
    /// <summary>
    /// Null until the first valid placement. A null dealer index does not reset it, so once it is
    /// set every later update animates.
    /// </summary>
    public int? currentChairIndex = null;

    public void render (int? dealerChairIndex) {
        if (!dealerChairIndex.HasValue) {
            gameObject.SetActive (false);
            return;
        }
        var nextChairIndex = dealerChairIndex.Value;
        if (!currentChairIndex.HasValue) {
            setPositionToChair (nextChairIndex);
        } else {
            animateToPosition (nextChairIndex);
        }
    }

    void setPositionToChair (int chairIndex) {
        try {
            gameObject.transform.position = chairsDealerButtonTr [chairIndex].position;
            gameObject.SetActive (true);
            currentChairIndex = chairIndex;
        } catch {
            gameObject.SetActive (false);
        }
    }

    void animateToPosition (int chairIndex) {
        try {
            var endPosition = chairsDealerButtonTr [chairIndex].position;
            // Set before the tween starts, so the stored index is the destination even while the
            // button is still moving.
            currentChairIndex = chairIndex;
            gameObject.SetActive (true);
            PlayDealerButtonMoveAnimaton (endPosition);
        } catch {
            gameObject.SetActive (false);
        }
    }

    void PlayDealerButtonMoveAnimaton (Vector3 endPosition) {
        Sequence seq = DOTween.Sequence ();
        seq.Append (transform.DOMove (endPosition, 0.35f))
            .SetEase (Ease.InOutSine);
        seq.Play ()
            .OnComplete (onMoveComplete);
    }

    void onMoveComplete () {}

}
