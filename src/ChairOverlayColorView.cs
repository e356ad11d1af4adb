/*
 * Dims and shrinks a chair when it folds and restores it for "active" or "waiting". Any other
 * state string leaves it unchanged.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ChairOverlayColorView : MonoBehaviour
{
    public CanvasGroup canvasGroup;
    RectTransform rectTr;

    void Awake() {
        rectTr = GetComponent<RectTransform>();
    }
    public void render(string state) {
        if (state == "active" || state == "waiting") {
            reset();
        } else if (state == "folded") {
            // A scale x of 1 means not yet shrunk; once shrunk, later "folded" renders skip the
            // tween.
            if (rectTr.localScale.x == 1) {
                canvasGroup.alpha = 0.7f;
                rectTr.localScale = new Vector3(1f, 1f, 1f);
                Sequence seq = DOTween.Sequence();
                seq.Append(transform.DOScale(new Vector3(0.85f, 0.85f, 0.85f), 0.25f))
                    .SetEase(Ease.InOutSine);
                seq.Play();
            }
        }
    }

    /// <summary>
    /// Restores instantly, without a tween.
    /// </summary>
    public void reset() {
        canvasGroup.alpha = 1f;
        rectTr.localScale = new Vector3(1f, 1f, 1f);
    }

}
