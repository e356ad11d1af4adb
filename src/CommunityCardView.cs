/*
 * Shows one community-card slot on the table. On a first message or at showdown the card appears
 * face up at once. Otherwise the card is dealt from the dealer position face down, slides into its
 * slot, and the face sprite is swapped in while it flips. After a showdown the slot either dims as
 * a non-winning card or lifts and shows glow and shadow as a winning one. Start must run first,
 * because it records the resting position that every slide and reset returns to.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class CommunityCardView : MonoBehaviour {
    public Image cardImage;
    public RectTransform cardImageRectTr;

    public Image cardOuterGlowImage; 
    public Image cardShadowImage; 

    /// <summary>
    /// Euler angles for the face-down tilt at deal time. The flip rotates to targetRotation, whose
    /// 180 degrees on Y turns the card over.
    /// </summary>
    public Vector3 initialRotation = new Vector3(16f, 0f, 0f);
    public Vector3 targetRotation = new Vector3(-16f, 180f, 0f);
    
    /// <summary>
    /// World position captured in Start. Every slide ends here and every reset snaps back here.
    /// </summary>
    private Vector3 initialPosition;

    public Color normalColor = new Color(1f, 1f, 1f, 1f);

    /// <summary>
    /// Alpha of 0.6 dims cards that are not in the winning hand.
    /// </summary>
    public Color notWinnerColor = new Color(1f, 1f, 1f, 0.6f);

    /// <summary>
    /// Key passed to CardPoolManager to get the card-back sprite shown while the card travels face
    /// down.
    /// </summary>
    private string backCard = "B";

    void Start() {
        initialPosition = cardImageRectTr.transform.position;
        cardOuterGlowImage.gameObject.SetActive(false);
        cardShadowImage.gameObject.SetActive(false);
        // In the tutorial scene the whole slot starts hidden.
        if(SceneManager.GetActiveScene().name == "GameplayTutorial") {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// A null card hides the slot. A first message or showdown shows the card face up with no
    /// animation. Otherwise only a currently hidden slot animates, so repeated state messages
    /// carrying the same board do not deal it again. cardIndex is the slot position given by
    /// CommunityCardsView.
    /// </summary>
    public void renderCardImage(Vector3 stopPosition, string card, int cardIndex, bool isFirstMessage, string currentRound) {
        if(card == null) {
            gameObject.SetActive(false);
        } else if(isFirstMessage || currentRound == "showdown") {
            cardImageRectTr.localRotation = Quaternion.Euler(targetRotation);
            gameObject.SetActive(true);
            RenderCommunityCard(cardImage, CardPoolManager.GetCard(card));
        } else if(!gameObject.activeSelf) {
            gameObject.SetActive(true);
            
            GameplayEffectsUpdates.BroadcastPlayerCardFlip();
            
            // Slots 1 and 2 first travel to stopPosition before sliding to their own spot, with
            // slot 2 taking 0.1 s longer on the second leg. Every other index slides straight to
            // its spot.
            if(cardIndex == 1) {
                PlayCardSlideAnimationWithStop(card, stopPosition, 0.55f);
            } else if(cardIndex == 2) {
                PlayCardSlideAnimationWithStop(card, stopPosition, 0.65f);
            } else {
                PlayCardSlideAnimation(card);
            }
        }
    }

    private void PlayCardSlideAnimation(string holeCard) {
        RenderCommunityCard(cardImage, CardPoolManager.GetCard(backCard));
        cardImageRectTr.localRotation = Quaternion.Euler(initialRotation);
        cardImageRectTr.transform.position = TableViewTransformsCache.instance.dealerGirlCardDealRectTr.position;
        cardImage.gameObject.SetActive(true);

        // Timeline: the move runs 0 to 0.5 s and the flip 0.5 to 1.2 s. The callback at 0.6 s
        // lands early in the flip and swaps in the face sprite.
        Sequence sequence = DOTween.Sequence();
        sequence.Append(cardImageRectTr.transform.DOMove(initialPosition, 0.5f))
                .Append(cardImageRectTr.transform.DOLocalRotate(targetRotation, 0.7f))
                .InsertCallback(0.6f, () => onCardFlipAnimationMidway(holeCard))
                .SetEase(Ease.Linear);
        sequence.Play();
    }

    private void PlayCardSlideAnimationWithStop(string holeCard, Vector3 stopPosition, float timeToInitalPosition) {
        RenderCommunityCard(cardImage, CardPoolManager.GetCard(backCard));
        cardImageRectTr.localRotation = Quaternion.Euler(initialRotation);
        cardImageRectTr.transform.position = TableViewTransformsCache.instance.dealerGirlCardDealRectTr.position;
        cardImage.gameObject.SetActive(true);

        // For timeToInitalPosition 0.55 the moves end at 1.05 s and the flip at 1.75 s. For 0.65
        // the flip runs 1.15 to 1.85 s. The fixed 1.5 s face swap falls inside the flip in both
        // cases.
        Sequence sequence = DOTween.Sequence();
        sequence.Append(cardImageRectTr.transform.DOMove(stopPosition, 0.5f))
                .Append(cardImageRectTr.transform.DOMove(initialPosition, timeToInitalPosition))
                .Append(cardImageRectTr.transform.DOLocalRotate(targetRotation, 0.7f))
                .InsertCallback(1.5f, () => onCardFlipAnimationMidway(holeCard))
                .SetEase(Ease.Linear);
        sequence.Play();
    }

    private void onCardFlipAnimationMidway(string holeCard) {
        RenderCommunityCard(cardImage, CardPoolManager.GetCard(holeCard));
    }

    /// <summary>
    /// A NullTextLabelException from ImageView.Render is caught and ignored, so rendering continues
    /// without the image.
    /// </summary>
    private void RenderCommunityCard(Image communityCardImageView, Sprite card) {
        try {
            ImageView.Render(communityCardImageView, card);
        } catch(NullTextLabelException) {
        }
    }

    /// <summary>
    /// Run on every slot before winners are marked, so cards left out of the current winning hand
    /// end dimmed, back in place and without glow.
    /// </summary>
    public void resetWinningCard() {
        cardImageRectTr.transform.position = initialPosition;
        cardOuterGlowImage.gameObject.SetActive(false);
        cardShadowImage.gameObject.SetActive(false);
        cardImage.color = notWinnerColor;
    }

    /// <summary>
    /// Restores full color, snaps the card to its slot, then tweens local Z to -15 over 0.5 s. Glow
    /// and shadow appear immediately, without waiting for the tween.
    /// </summary>
    public void renderAsWinningCard() {
        cardImage.color = normalColor;
        cardImageRectTr.transform.position = initialPosition;

        Sequence sequence = DOTween.Sequence();
        sequence.Append(cardImageRectTr.transform.DOLocalMoveZ(-15f, 0.5f))
                .SetEase(Ease.Linear);
        sequence.Play();

        cardOuterGlowImage.gameObject.SetActive(true);
        cardShadowImage.gameObject.SetActive(true);
    }

    /// <summary>
    /// Puts the slot back to face-down rotation, normal color and hidden. Because renderCardImage
    /// only animates inactive slots, this re-arms the deal animation for the next hand.
    /// </summary>
    public void resetCommunityCard() {
        cardImage.color = normalColor;
        cardImageRectTr.transform.position = initialPosition;
        cardImageRectTr.transform.localRotation = Quaternion.Euler(initialRotation);
        gameObject.SetActive(false);
        cardOuterGlowImage.gameObject.SetActive(false);
        cardShadowImage.gameObject.SetActive(false);
    }
}
