/*
 * Shows a single face-down card at a seat. On a deal it jumps to the given start point at 80%
 * scale, moves to its resting spot in 0.25 s, then grows to full size in another 0.25 s. The other
 * calls only show the card back or hide the card.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TableCardController : MonoBehaviour {
    public Image card;

    private Vector3 initialPosition;

    private RectTransform rectTr; 

    public void RenderTableCard(Vector3 startPosition) {
        // The resting position is cached from the layout on the first deal, and later deals reuse
        // it.
        if(rectTr == null) {
            rectTr = GetComponent<RectTransform>();
            initialPosition = rectTr.position;
        }

        gameObject.SetActive(true);
        RenderCardView(card, CardPoolManager.GetCard("B"));
        PlayDealAnimaton(startPosition);
    }

    public void onGameRunning()
    {
        gameObject.SetActive(true);
        RenderCardView(card, CardPoolManager.GetCard("B"));
    }

    public void onFolded()
    {
        gameObject.SetActive(true);
        RenderCardView(card, CardPoolManager.GetCard("B"));
    }

    public void Disable()
    {
        gameObject.SetActive(false);
        // The sprite is cleared while the card is hidden.
        RenderCardView(card, null);
    }

    private void PlayDealAnimaton(Vector3 startPosition) {
        // The deal sound plays only when the card is active in the hierarchy, not merely active
        // itself.
        if(gameObject.activeInHierarchy) {
            GameplayEffectsUpdates.BroadcastPlayerCardDeal();
        }

        rectTr.position = startPosition;
        rectTr.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        
        Sequence sequence = DOTween.Sequence();
        sequence.Append(transform.DOMove(initialPosition, 0.25f))
                .Append(transform.DOScale(new Vector3(1f, 1f, 1f), 0.25f))
                .SetEase(Ease.Linear);
        sequence.Play();
    }

    private void RenderCardView(Image image, Sprite card) {
        try {
            ImageView.Render(image, card);
        } catch(NullTextLabelException) {
        }
    }
}
