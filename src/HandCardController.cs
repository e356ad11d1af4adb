/*
 * Shows one hand card by flipping it with a one-second rotation. The card starts on the backCard
 * sprite, swaps to its face partway through, and ends at a target rotation that mirrors
 * initialRotation's z. A card that is already visible is left alone, so repeated renders do not
 * replay the flip. disable hides the card and resets its image to the back.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class HandCardController : MonoBehaviour {

    public Image cardImage;
    public Vector3 initialRotation;

    private Transform rectTr;
    private Vector3 targetRotation;
    private string backCard = "B";

    public void renderCard (string holeCard) {

        // Cached on first call; the target turns y to 360 and negates the z of initialRotation.
        if (rectTr == null) {
            rectTr = GetComponent<RectTransform> ();
            targetRotation = new Vector3 (initialRotation.x, 360f, -1f * initialRotation.z);
        }

        if (gameObject.activeSelf) {
            return;
        }
        if (holeCard == null) {
            gameObject.SetActive (false);
            return;
        }

        rectTr.localRotation = Quaternion.Euler (initialRotation);
        PlayCardFlipAnimation (holeCard);
    }
    
    public void onFolded (string holeCard) {
        if (gameObject.activeSelf) {
            return;
        }
        // A folded card jumps straight to the end rotation and face, with no animation.
        transform.localRotation = Quaternion.Euler (new Vector3 (initialRotation.x, 360f, -1f * initialRotation.z));
        RenderHandCardView (cardImage, CardPoolManager.GetCard(holeCard));
     }

    void PlayCardFlipAnimation (string holeCard) {
        GameplayEffectsUpdates.BroadcastPlayerCardFlip();
        RenderHandCardView (cardImage, CardPoolManager.GetCard(backCard));
        gameObject.SetActive (true);

        Sequence seq = DOTween.Sequence ();

        seq.Append (transform.DOLocalRotate (targetRotation, 1f, RotateMode.Fast))
            .InsertCallback (0.45f, () => onCardFlipAnimationMidway (holeCard)).SetEase (Ease.InOutSine);

        seq.Play ();
    }

    void onCardFlipAnimationMidway (string holeCard) {
        RenderHandCardView (cardImage, CardPoolManager.GetCard (holeCard));
    }

    public void disable () {
        RenderHandCardView (cardImage, CardPoolManager.GetCard(backCard));
        gameObject.SetActive (false);
    }

    void RenderHandCardView (Image image, Sprite card) {
        try {
            ImageView.Render (image, card, null, true);
        } catch (NullTextLabelException) {}
    }

}
